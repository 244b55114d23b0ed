using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelContorl : MonoBehaviour {
    public int HardnessLevel = 1;
    public GameObject LevelBoss;
    //------------------------This are the Variabls that controle the enamy spunig
    protected Queue<unSpownEnamy> EnamyToBePlaceQueue1 = new Queue<unSpownEnamy>();
    protected Queue<unSpownEnamy> EnamyToBePlaceQueue2 = new Queue<unSpownEnamy>();
    protected Queue<unSpownEnamy> EnamyToBePlaceQueue3 = new Queue<unSpownEnamy>();
    public bool SpownOn = true;
    protected float PeriodLength = 1; // In Seconds
    protected float yRandLoc; protected float xRandLoc;
    protected const int X_LOCATION_OUTSIDE_SCREEN = 120;
    //-------------------This region are the Audio Controling Variables
    public AudioClip LevelBGM;
    public AudioClip BossBGM;
    public AudioSource SFX_ExtraMouth;
    //-------------------- End Of Sounds and SFX
    //------------------------------This variables are the enamy Sprits That will be spowned Outside the screen
    public List<GameObject> EnamySpritsList;
    //------------------------------This Is the WEAPON OF RANDOM SELECION
    public GameObject TheBunusWeopnSelection;
    protected long LevelTime; //--- This variable has no use yet and no code is working with it

    /// <summary>
    /// Periods each queue still skips; index i serves queue i + 1.
    /// </summary>
    private int[] WaitingCountQ = new int[3];
    private int InPeriodCounter = 0;
    protected bool BossSpowned = false;

    private void Awake () {
        RandomSponingPoint();
        GetComponent<AudioSource>().clip = LevelBGM;
        GetComponent<AudioSource>().Play();
        if(PlayerPrefs.HasKey("HardnessLevel")) {
            HardnessLevel = PlayerPrefs.GetInt("HardnessLevel");
        }

        // HardnessLevel 0 gives 0.5; any other level n gives n.
        if(HardnessLevel == 0) {
            PeriodLength = 0.5f;
        } else {
            PeriodLength *= HardnessLevel;
        }

        Debug.Log("PeriodLength " + PeriodLength);
    }

    private void FixedUpdate () {
        InPeriodCounter++;
        // A period is 50 / PeriodLength physics steps: level 1 gives 50, level 2 gives 25, level 0
        // gives 100. At 50 steps a second that is 1 s, 0.5 s and 2 s. Above 50, or for a negative
        // level, the target is 0 or less, which the counter (at least 1 here) never equals.
        if(InPeriodCounter == (int)(50 / PeriodLength)) {
            LevelTime++;
            InPeriodCounter = 0;
            for(int i = 0; i < WaitingCountQ.Length; i++) {
                // Each queue is served once per period, once its wait is used up.
                if(WaitingCountQ[i] == 0) {
                    WaitingCountQ[i] = 0;
                    spownEnamy(i + 1);
                } else {
                    WaitingCountQ[i]--;
                }
            }
        }
    }

    //------This function Takes the EnamyID and stack the spowning untill theis its period
    protected void spownEnamy(int QueID) {
        Queue<unSpownEnamy> queRef = getTheQueRef(QueID);
        if(queRef.Count > 0) {
            unSpownEnamy theEnamyPref = queRef.Dequeue();
            // A wait of N skips the queue for N periods, so the next entry comes N + 1 periods
            // later. A wait of 1 gives two.
            if(theEnamyPref.WaitingForPeriod == 0) {

                if(SpownOn) {
                    Instantiate(theEnamyPref.TheEnmySpriteRef, theEnamyPref.SponeLocation, Quaternion.identity);
                }

                if(theEnamyPref.WithPrevious) {
                    // The flag on the entry just spawned pulls in the next one in the same period.
                    // If that empties every queue, the boss can come now too.
                    spownEnamy(QueID);
                }
            } else {
                WaitingCountQ[QueID - 1] = theEnamyPref.WaitingForPeriod;
            }
        } else if(EnamyToBePlaceQueue1.Count == 0 && EnamyToBePlaceQueue2.Count == 0 && EnamyToBePlaceQueue3.Count == 0 && !BossSpowned) {
            Instantiate(LevelBoss);
            GetComponent<AudioSource>().clip = BossBGM;
            GetComponent<AudioSource>().Play();
            BossSpowned = true;
        }
    }

    //-------- This Function places the thoes location on graph of X-Y Coodinate
    protected void RandomSponingPoint() {
        // y falls in -30..30 and x in -40..50.
        yRandLoc = Random.Range(-30f, 30f);
        xRandLoc = Random.Range(-40f, 50f);
    }

    //----------create line of anamys
    //------ADDING NEW Anmy to the que using Lengh/qounntity/enamyID
    protected void createLineOfEnamy(int QueID, int LineSize, int enamyTypeID, Vector3 SpownAt, bool RandomLocation = true, bool Togather = false) {
        Queue<unSpownEnamy> queRef = getTheQueRef(QueID);

        for(int i = 0; i < LineSize; i++) {
            if(RandomLocation) {
                RandomSponingPoint();
                // Each enemy gets its own y, while x is always 120 and SpownAt is ignored.
                queRef.Enqueue(new unSpownEnamy(EnamySpritsList[enamyTypeID], new Vector3(X_LOCATION_OUTSIDE_SCREEN, yRandLoc, 0), Togather));
            } else {
                // Every enemy of the line spawns at SpownAt.
                queRef.Enqueue(new unSpownEnamy(EnamySpritsList[enamyTypeID], SpownAt, Togather));
            }
        }
    }

    //--------Adding waiting time instruction
    //------Instruct the Que to wait for some number of Period Length
    protected void AddWaitingInstrcation(int waitingTime, int QueID = 1) {
        getTheQueRef(QueID).Enqueue(new unSpownEnamy(waitingTime));
    }

    //------Called to spwone the Wepon-Selector that will give a bunes to the player when hitted
    public void PlaceWeoponSelector(int QueID = 1) {
        // Placed at the origin and flagged, so it pulls the next entry into the same period.
        getTheQueRef(QueID).Enqueue(new unSpownEnamy(TheBunusWeopnSelection, Vector3.zero, true));
    }

    //--------Caching Handler to call the right queue of the three we have in this game
    private ref Queue<unSpownEnamy> getTheQueRef(int QueID) {
        switch(QueID) {
            case 1:
                return ref EnamyToBePlaceQueue1;
            case 2:
                return ref EnamyToBePlaceQueue2;
            case 3:
                return ref EnamyToBePlaceQueue3;
            default:
                return ref EnamyToBePlaceQueue1;
        }
    }

    public void PlaySFX_Sound(AudioClip SFX_Clip) {
        // A new sound cuts off the one still playing on this source.
        SFX_ExtraMouth.clip = SFX_Clip;
        SFX_ExtraMouth.Play();
    }
}
/// <summary>
/// This class / Type is a data Structure that have the type of the spowning element
    /// the possition of the spowning element
    /// and we have the lock or the waiting for period variable that will stackk the CIT Function until thoes 
    /// parameters are in terms
/// </summary>
public class unSpownEnamy {
    public GameObject TheEnmySpriteRef; // The enamy asset id to spow
    public Vector3 SponeLocation; // the location on the plan to spune the enamy
    public bool WithPrevious; // do spown with previous element in the que
    public int WaitingForPeriod = 0; // the period of time to wait or delay the spowning of the current
    /// <summary>
    /// WithPreviousOne makes this entry pull in the one after it when it spawns.
    /// </summary>
    public unSpownEnamy(GameObject TheEnamyTypeRef, Vector3 SponeLoc, bool WithPreviousOne = false) {
        TheEnmySpriteRef = TheEnamyTypeRef;
        SponeLocation = SponeLoc;
        WithPrevious = WithPreviousOne;
    }
    /// <summary>
    /// Wait entries have no prefab and are never flagged.
    /// </summary>
    public unSpownEnamy(int WaitFor) {
        WaitingForPeriod = WaitFor;
    }
}
