/*
 * Checks how enemies react to hits, touches and lifespans, and their special behaviours, by
 * building each enemy from its prefab with Enemy and scripting collisions and messages through the
 * host's commands. Triggered reads an animator bool, which is how these tests see what an enemy
 * has been switched to. Several tests add the components or children an enemy expects by hand,
 * such as movers, sensors and bomb holders, before the first frame runs, so that start-up sees
 * them. Health is read from the enemy components or from the player's CurrentHealthPoints.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EnemyTests : Play
{
    static bool Triggered(Component c, string name) => c.GetComponent<Animator>().GetBool(name);

    [Fact]
    public void ShotsHurtAndKillEnemiesForScoreCloudSoundAndDrop()
    {
        var chara = StartLevel();
        // Scaling Target to 2 is what the death cloud at scale 8 below is measured against.
        var gear = Enemy<EnamyContorl>("Target");
        gear.transform.localScale = new Vector3(2, 2, 1);
        gear.DropsList = new[] { Scenes.Drop(0) };
        // A drop with RarityPers 5 is expected to appear on death, and one with 0 is not.
        gear.DropsList[0].RarityPers = 5;
        var other = Enemy<EnamyContorl>("Other");
        other.DropsList = new[] { Scenes.Drop(1) };
        other.DropsList[0].RarityPers = 0;
        other.HelthPoints = 1;
        Run("");
        // One plain shot takes Target to 4 health, plays its hit clip and sets its Hit flag.
        Shoot("Target");
        Assert.Equal(4, gear.HelthPoints);
        Assert.Equal("GearHit", gear.GetComponent<AudioSource>().clip.name);
        Assert.True(Triggered(gear, "Hit"));
        // After a boost of 3 one shot kills Target, and Other at 1 health dies to a plain shot;
        // the two kills give a score of 20.
        chara.BostWeponFireBy(3);
        Shoot("Target");
        Shoot("Other");
        Run("");
        Assert.Null(Find("Target"));
        Assert.Null(Find("Other"));
        Assert.Equal("20", Text("txtPlayerScore"));
        Assert.Equal(8, Find("DieCloud(Clone)").transform.localScale.x);
        Assert.Equal("GearDie", Find<Level1>("Level").SFX_ExtraMouth.clip.name);
        Assert.NotNull(Find("Drop0(Clone)"));
        Assert.Null(Find("Drop1(Clone)"));

        Enemy<EnamyContorl>("Toucher");
        // A touching enemy is removed on contact and the shown health falls to 8.
        Run("collide Toucher Chara");
        Run("");
        Assert.Null(Find("Toucher"));
        Assert.Equal("8", Text("txtHealthPoint"));
        // With lifeSpan 1, Old survives 45 frames and is gone 10 frames later.
        Enemy<EnamyContorl>("Old").lifeSpan = 1;
        Run("45");
        Assert.NotNull(Find("Old"));
        Run("10");
        Assert.Null(Find("Old"));
    }

    [Fact]
    public void FalconTakesItsColourAndAWarnedEnemyIsUnhittableUntilTheWarningEnds()
    {
        StartLevel();
        var falcon = Enemy<FalconContorler>("Falcon");
        falcon.FalconColor = "Red";
        var warned = Enemy<SpownWornning>("Warned");
        // The Worning flag is set as soon as the enemy is switched on, before any frame runs.
        Assert.True(Triggered(warned, "Worning"));
        Run("");
        Assert.True(Triggered(falcon, "Red"));
        // Between StartWorning and EndWorning a shot leaves health at 5; after EndWorning the same
        // shot takes one point and the flag is off.
        Run("send Warned StartWorning");
        Shoot("Warned");
        Assert.Equal(5, warned.HelthPoints);
        Run("send Warned EndWorning");
        Shoot("Warned");
        Assert.Equal(4, warned.HelthPoints);
        Assert.False(Triggered(warned, "Worning"));
    }

    [Fact]
    public void BombCarrierDropsFiresAndRearmsAndItsBombHurtsByDistance()
    {
        var chara = StartLevel();
        // The carrier gets its sensors and a Wreck child by name, and the two sensors report the
        // player to it through PlayerEnterDetect.
        var carrier = Enemy<BoomCarrior>("Carrier", "Gear", "BoomSensor", "FrontHit", "Wreck");
        var move = carrier.gameObject.AddComponent<StrightMove>();
        move.travalSpeed = 10;
        foreach (var sensor in new[] { "BoomSensor", "FrontHit" }) Find(sensor).AddComponent<PlayerEnterDetect>().MotherShip = carrier.gameObject;
        // Builds a Bomb child with an animator and theBoomScript under the given holder and
        // returns the holder, so the same shape serves both the carried bomb and the NewBoom
        // prefab used for rearming.
        GameObject Bomb(GameObject holder)
        {
            var bomb = new GameObject("Bomb");
            bomb.transform.SetParent(holder.transform);
            bomb.AddComponent<Animator>();
            bomb.AddComponent<theBoomScript>().MotherShip = carrier;
            return holder;
        }
        carrier.theBoomCarriorRef = Bomb(new GameObject("Boom"));
        carrier.theBoomCarriorRef.transform.SetParent(carrier.transform);
        carrier.NewBoomPrefab = Bomb(Scenes.Prefab("NewBoom"));
        carrier.ObjectsToDie = new[] { Find("Wreck") };
        Run("");

        // The sensor makes the carrier drop its bomb: the holder is unparented, the bomb's BOOM
        // flag is set and the carrier's speed goes from 10 to 13.
        Run("collide BoomSensor Chara");
        Assert.True(Triggered(carrier, "DropBoom"));
        Assert.Null(Find("Boom").transform.parent);
        Assert.True(Triggered(Find<Transform>("Bomb"), "BOOM"));
        Assert.Equal(13, move.travalSpeed);
        Run("collide FrontHit Chara");
        Assert.True(Triggered(carrier, "Fire"));

        // The Gear child leaves the player at 9; the bomb 25 units away does nothing, while one on
        // the player takes 50, down to -41.
        Run("collide Carrier Chara Gear");
        Assert.Equal(9, chara.CurrentHealthPoints);
        Find("Bomb").transform.position = Find("Chara").transform.position + new Vector3(25, 0, 0);
        Run("collide Bomb Chara");
        Assert.Equal(9, chara.CurrentHealthPoints);
        Find("Bomb").transform.position = Find("Chara").transform.position;
        Run("collide Bomb Chara");
        Assert.Equal(-41, chara.CurrentHealthPoints);

        // When the bomb dies the carrier rearms from NewBoom, parents the clone to itself and
        // returns to speed 10.
        Run("send Bomb Die");
        Run("");
        Assert.Equal("NewBoom(Clone)", carrier.theBoomCarriorRef.name);
        Assert.Equal(carrier.transform, carrier.theBoomCarriorRef.transform.parent);
        Assert.Equal(10, move.travalSpeed);
        // Destroying the carrier takes the objects in ObjectsToDie with it within two frames.
        Object.Destroy(carrier.gameObject);
        Run("2");
        Assert.Null(Find("Wreck"));
    }

    [Fact]
    public void LaserHurtsByTwoAndItsKillerDiesInABigCloud()
    {
        var chara = StartLevel();
        var laser = Enemy<LaserKiller>("Laser", "Liazer");
        laser.HelthPoints = 1;
        // Touching the Liazer child leaves the player at 8; the laser then dies to one shot in a
        // cloud of scale 15.
        Run("collide Laser Chara Liazer");
        Assert.Equal(8, chara.CurrentHealthPoints);
        Shoot("Laser");
        Run("");
        Assert.Null(Find("Laser"));
        Assert.Equal(15, Find("DieCloud(Clone)").transform.localScale.x);
    }

    [Fact]
    public void PurpleFalconDodgesUpAndDownInsideTheScreen()
    {
        StartLevel();
        var falcon = Enemy<FalconContorler>("Purple", "TheSenser");
        falcon.FalconColor = "Purpule";
        falcon.gameObject.AddComponent<Avoider>();
        Run("");
        // A shot on the sensor child makes the falcon dodge without hurting it: health stays 5, y
        // is between -40 and -25 after 100 frames and within ±40 after 300 more.
        Shoot("Purple", "TheSenser");
        Run("100");
        Assert.InRange(falcon.transform.position.y, -40, -25);
        Run("300");
        Assert.InRange(falcon.transform.position.y, -40, 40);
        Assert.Equal(5, falcon.HelthPoints);
    }

    [Fact]
    public void EnemyGunFiresAtItsRate()
    {
        StartLevel();
        Object.Instantiate(Find<Level1>("Level").EnamySpritsList[1]);
        // The red enemy's first shot comes after 45 frames, not 44, at speed 5 on layer 3, and 50
        // frames later there are two.
        Run("44");
        Assert.Null(Find("EnemyShot(Clone)"));
        Run("1");
        var shot = Find<BultMove>("EnemyShot(Clone)");
        Assert.Equal(5, shot.travalSpeed);
        Assert.Equal(3, shot.gameObject.layer);
        Run("50");
        Assert.Equal(2, All<EnemyBulet>().Length);
        // A second gun with FireRate 3 brings the count to 5 after seven more frames.
        Object.Instantiate(Find<Level1>("Level").EnamySpritsList[1]).GetComponent<aFireEnamy>().FireRate = 3;
        Run("7");
        Assert.Equal(5, All<EnemyBulet>().Length);
    }

    [Fact]
    public void GearBossThrowsGearsSpendsPointsByHealthAndCompletesTheStage()
    {
        var chara = StartLevel();
        var boss = Object.Instantiate(Find<Level1>("Level").LevelBoss).GetComponent<GearBossController>();
        // The boss throws a SmallGear2 from its own position within 100 frames; after each further
        // 301 frames the test expects Gard at first, Fire once it has 8 points to spend, and
        // Charage with animator speed 0.8 once health is 40.
        Run("100");
        Assert.Equal(boss.transform.position, Find("SmallGear2(Clone)").transform.position);
        Run("301");
        Assert.True(Triggered(boss, "Gard"));
        boss.PointsToSpend = 8;
        Run("301");
        Assert.True(Triggered(boss, "Fire"));
        boss.HelthPoints = 40;
        Run("301");
        Assert.True(Triggered(boss, "Charage"));
        Assert.Equal(0.8f, boss.GetComponent<Animator>().speed);

        // MainFire throws a HugeGear, the charged boss's touch leaves the player at 6 without
        // completing the stage, and ChargeDown sets its hit damage to 1.
        Run("send GearBoss(Clone) MainFire");
        Assert.NotNull(Find("HugeGear(Clone)"));
        Run("send GearBoss(Clone) CharageUP");
        Run("collide GearBoss(Clone) Chara");
        Run("");
        Assert.Equal(6, chara.CurrentHealthPoints);
        Assert.Null(Find("lblStageCompleted"));
        Run("send GearBoss(Clone) ChargeDown");
        Assert.Equal(1, boss.HittingDamage);
        // A shot on the Armed child leaves health at 40 and plays ArmedHit; a body shot at 40 does
        // not set LowLife, but one at 20 does.
        Shoot("GearBoss(Clone)", "Armed");
        Assert.Equal(40, boss.HelthPoints);
        Assert.Equal("ArmedHit", boss.GetComponent<AudioSource>().clip.name);
        Shoot("GearBoss(Clone)");
        Assert.False(Triggered(boss, "LowLife"));
        boss.HelthPoints = 20;
        Shoot("GearBoss(Clone)");
        Assert.True(Triggered(boss, "LowLife"));
        // Killing the boss at a score of 3000 shows the stage-completed label and the Die flag,
        // and a shot on the dying boss must not change the saved AP again.
        boss.HelthPoints = 1;
        chara.PlayerScore = 3000;
        Shoot("GearBoss(Clone)");
        Run("");
        Assert.NotNull(Find("lblStageCompleted"));
        Assert.True(Triggered(boss, "Die"));
        var ap = PlayerPrefs.GetInt("AP");
        Shoot("GearBoss(Clone)");
        Assert.Equal(ap, PlayerPrefs.GetInt("AP"));
        Run("send GearBoss(Clone) AfterAnimationDie");
        Run("");
        Assert.Null(Find("GearBoss(Clone)"));

        // The laser ball's LowLife flag is set when a shot lands at 2 health.
        var ball = Enemy<LasirBall>("LaserBall");
        ball.HelthPoints = 10;
        Run("");
        ball.HelthPoints = 2;
        Shoot("LaserBall");
        Assert.True(Triggered(ball, "LowLife"));
    }
}
