/*
 * Scripts the first level's spawn timeline by filling LevelContorl's three queues in Start. The
 * base class then releases queue entries period by period. Queue 1 carries most of the level,
 * while queues 2 and 3 are first held for 100 and 150 periods.
 */
using UnityEngine;

public class Level1 : LevelContorl {
    //----------------------This is the new way to define Enamy Location in the EnamySpritsList Prefs
    private const int GREEN_GEAR = 0;
    /// <summary>
    /// Indexes into EnamySpritsList, so the prefab order in that list must match these values.
    /// </summary>
    private const int RED_ARMED_GEAR = 1;
    private const int BLUE_FAST_GEAR = 2;
    private const int ROUND_INPLACE_GEAR = 3;
    private const int JUMPING_SIN_GEAR = 4;
    // Start is called before the first frame update
    void Start () {
        StartLevel();
    }

    public void StartLevel () {
        AddWaitingInstrcation(100, 2);
        AddWaitingInstrcation(150, 3);
        GreenLine(1); AddWaitingInstrcation(1);
        GreenLine(1); AddWaitingInstrcation(1);
        GreenLine(1); AddWaitingInstrcation(1);
        PlaceWeoponSelector();
        RedGears(1); AddWaitingInstrcation(1);
        RedGears(1); AddWaitingInstrcation(2);
        BlueTrain(1); AddWaitingInstrcation(2);
        YellowGears(1); AddWaitingInstrcation(3);
        YellowGears(1); AddWaitingInstrcation(3);
        YellowGears(1); AddWaitingInstrcation(5);
        JumpingGears(1); AddWaitingInstrcation(5);
        // Each pass queues five jumping gears at random heights, flagged to spawn together, so
        // each group appears in one period.
        for(int i = 0; i < 3; i++) {
            createLineOfEnamy(1, 5, JUMPING_SIN_GEAR, Vector3.zero, true, true);
        }
        for(int i = 0; i < 4; i++) {
            BlueTrain(2, false, 20);
            // QID 5 has no queue of its own, so getTheQueRef falls back to queue 1.
            GreenLine(5, false, 5);
            GreenLine(2, false, 5);
        }
        PlaceWeoponSelector();
        AddWaitingInstrcation(3);
        BlueTrain(1, false, 40);
        YellowGears(2); JumpingGears(2, true); RedGears(3);
    }

    /// <summary>
    /// One random height is drawn before queuing, so the whole line shares one spawn point at x =
    /// 120.
    /// </summary>
    void GreenLine (int QID = 1, bool togather = false, int Count = 5) {
        RandomSponingPoint();
        createLineOfEnamy(QID, Count, GREEN_GEAR, new Vector3(X_LOCATION_OUTSIDE_SCREEN, yRandLoc), false, togather);
    }
    void RedGears (int QID = 1, bool togather = false, int Count = 10) {
        createLineOfEnamy(QID, Count, RED_ARMED_GEAR, Vector3.zero, true, togather);
    }
    void BlueTrain (int QID = 1, bool togather = false, int Count = 15) {
        createLineOfEnamy(QID, Count, BLUE_FAST_GEAR, Vector3.zero, true, togather);
    }
    void YellowGears (int QID = 1, bool togather = true, int Count = 5) {
        RandomSponingPoint();
        createLineOfEnamy(QID, Count, ROUND_INPLACE_GEAR, new Vector3(xRandLoc, yRandLoc), false, togather);
    }
    void JumpingGears (int QID = 1, bool togather = false, int Count = 12) {
        createLineOfEnamy(QID, Count, JUMPING_SIN_GEAR, Vector3.zero, true, togather);
    }

}
