/*
 * Plays Level1 and checks the spawn plan, the tutorial, the player's controls and weapons, damage,
 * stage completion and the pause menu. Count tallies live objects by name and Spawn makes an enemy
 * from the level's own list, so plans and touches can be checked by count. PlayerPrefs are cleared
 * before each test, so difficulty and AP are set inside a test wherever they matter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : Play
{
    static int Count(string name) => All<Transform>().Count(t => t.name == name);

    static GameObject Spawn(int enemy) => Object.Instantiate(Find<Level1>("Level").EnamySpritsList[enemy]);

    [Fact]
    public void PlanSpawnsLinesFromOutsideTheScreenThenTheBossWithItsMusic()
    {
        // At the default difficulty nothing spawns in 40 frames; at HardnessLevel 3 the first
        // GreenGear appears within 20 frames at x 110 to 120, beyond the 88.89 edge the player is
        // held to below.
        StartLevel();
        Run("40");
        Assert.Equal(0, Count("GreenGear(Clone)"));
        PlayerPrefs.SetInt("HardnessLevel", 3);
        StartLevel();
        Run("20");
        Assert.InRange(Find("GreenGear(Clone)").transform.position.x, 110, 120);
        // After 420 frames there is one selector and no boss; after 4020 there are the boss, a
        // second selector and the boss music.
        Run("400");
        Assert.Equal(1, Count("BonusSelector(Clone)"));
        Assert.Null(Find("GearBoss(Clone)"));
        Run("3600");
        Assert.NotNull(Find("GearBoss(Clone)"));
        Assert.Equal(2, Count("BonusSelector(Clone)"));
        Assert.Equal("BossBGM", Find<AudioSource>("Level").clip.name);
    }

    [Fact]
    public void TutorialTypesEachTipQueuesTheSelectorAndTurnsSpawningOnWhenClosed()
    {
        PlayerPrefs.SetInt("HardnessLevel", 3);
        Start("Level1");
        var help = Find<GameHelp>("HelpCanvas");
        // Submit starts the tips, which are typed out: after 10 frames the shown text is a prefix
        // of the first step, and after 70 it is whole.
        Press("Submit");
        Assert.Equal("Done, Next?", Text("txtNextButton"));
        Run("10");
        Assert.StartsWith(Text("txtHelpMsg"), help.StepsText[0]);
        Run("60");
        Assert.Equal(help.StepsText[0], Text("txtHelpMsg"));
        // Spawning stays off through every step and only the last Submit removes the help; the run
        // then expects three selectors.
        for (var i = 1; i < help.StepsText.Length; i++) Press("Submit");
        Assert.False(Find<Level1>("Level").SpownOn);
        Press("Submit");
        Assert.Null(Find("HelpCanvas"));
        Run("4000");
        Assert.Equal(3, Count("BonusSelector(Clone)"));

        Start("Level1");
        // Cancel skips the tutorial: the farewell message appears, the skip button is removed and
        // Submit turns spawning on.
        Press("Cancel");
        Run("70");
        Assert.Equal("No Problem, Good Luck my boy.", Text("txtHelpMsg"));
        Assert.Null(Find("txtSkipButton"));
        Press("Submit");
        Assert.True(Find<Level1>("Level").SpownOn);
    }

    [Fact]
    public void AxesMoveThePlayerInsideTheScreenAndTurnTheGunWithItsShots()
    {
        var player = StartLevel().transform;
        var x = player.position.x;
        // Each axis sets the animator's Direction: 2 for right, 4 for left, 1 for up.
        Run("10 Horizontal=1");
        Assert.True(player.position.x > x);
        Assert.Equal(2, Find<Animator>("Chara").GetInteger("Direction"));
        Run("1 Horizontal=-1");
        Assert.Equal(4, Find<Animator>("Robo").GetInteger("Direction"));
        Run("1 Vertical=1");
        Assert.Equal(1, Find<Animator>("Robo").GetInteger("Direction"));
        // Held right and down long enough, the player stops at x = 50 × 16 / 9 ≈ 88.89 and y =
        // -40.
        Run("500 Horizontal=1 Vertical=-1");
        Assert.Equal(50f * 16 / 9, player.position.x, 0.01f);
        Assert.Equal(-40, player.position.y, 0.01f);
        // With GunControl and up held the gun turns, and the next shot starts at the player's x, 8
        // to 12 units above.
        Run("45 GunControl Vertical=1");
        Press("MainFire");
        var shot = Find("MainFire(Clone)").transform.position;
        Assert.Equal(player.position.x, shot.x, 0.5f);
        Assert.InRange(shot.y - player.position.y, 8, 12);
    }

    [Fact]
    public void WeaponsFireAtTheirCooldownsAndABoostColoursTheShots()
    {
        var chara = StartLevel();
        // Each volley makes two MainFire shots; held for 61 frames the gun has made 22 shots, 11
        // volleys.
        Run("1 MainFire");
        Assert.Equal(2, Count("MainFire(Clone)"));
        Run("60 MainFire");
        Assert.Equal(22, Count("MainFire(Clone)"));
        // The passive weapon fires on its own within 50 frames, and 40 frames of secondary fire
        // make only one shot.
        Run("50");
        Assert.NotNull(Find("PassiveFire(Clone)"));
        Run("40 ScondrayFire");
        Assert.Equal(1, Count("SecondryShot(Clone)"));

        // A boost of 2 shows damage 2, lights PowerBar1 but not PowerBar2, and makes exactly one
        // of the two shots deal 3 in the boost colour.
        chara.BostWeponFireBy(2);
        Run("100");
        Press("MainFire");
        var shots = All<BasicFire>().Where(b => b.name == "MainFire(Clone)").ToArray();
        Assert.Single(shots, s => s.DamageDoing == 3 && s.GetComponent<SpriteRenderer>().color.Equals(new Color(0.515f, 0, 1f)));
        Assert.Equal(2, shots.Length);
        Assert.Equal("2", Text("txtBultDamage"));
        Assert.Equal(1, Find<Image>("PowerBar1").color.a);
        Assert.Equal(0, Find<Image>("PowerBar2").color.a);

        // With Sprid as main weapon, 39 frames make 20 shots and the speed text reads 3.
        chara.ChangeMainWeopen(Scenes.Bullet<SpridBult>("Sprid"));
        Run("39 MainFire");
        Assert.Equal(20, Count("Sprid(Clone)"));
        Assert.Equal("3", Text("txtBultSpeed"));
    }

    [Fact]
    public void HitsLowerHealthUntilGameOverAndTheDropsAreSaved()
    {
        var chara = StartLevel();
        // Touch spawns a GreenGear and lets it hit the player once per round, one frame apart.
        void Touch(int times)
        {
            for (var i = 0; i < times; i++) { Spawn(0); Run("collide GreenGear(Clone) Chara"); Run(""); }
        }
        var red = Find<Level1>("Level").EnamySpritsList[1];
        // An enemy shot takes health to 9, hides LifeBar0 and is destroyed.
        Object.Instantiate(red.GetComponent<aFireEnamy>().FireBult);
        Run("collide EnemyShot(Clone) Chara");
        Run("");
        Assert.Equal("9", Text("txtHealthPoint"));
        Assert.Equal(0, Find<Image>("LifeBar0").color.a);
        Assert.Equal(1, Find<Image>("LifeBar1").color.a);
        Assert.Null(Find("EnemyShot(Clone)"));
        // Under the shield five touches do nothing; the Drop2 collected here is saved when the
        // game ends.
        chara.StartShild();
        Touch(5);
        Assert.Equal("9", Text("txtHealthPoint"));
        Object.Instantiate(red.GetComponent<EnamyContorl>().DropsList[0]);
        Run("collide Drop2(Clone) Chara");
        // Each unshielded touch takes 2, from 9 to 7, 5 and 3, and the damage smoke starts only at
        // 3.
        Touch(2);
        Assert.False(chara.DamageSmoke.isPlaying);
        Touch(1);
        Assert.Equal("3", Text("txtHealthPoint"));
        Assert.True(chara.DamageSmoke.isPlaying);
        // One more touch leaves 1, and two collisions in one frame end the game.
        Touch(1);
        Spawn(0);
        Run("collide GreenGear(Clone) Chara");
        Run("collide GreenGear(Clone) Chara");
        Run("1 MainFire");
        var shots = Count("MainFire(Clone)");
        var x = chara.transform.position.x;
        Run("10 Horizontal=1");
        Assert.Equal(x, chara.transform.position.x);
        Assert.NotNull(Find("lblGameOver"));
        Assert.Null(Find("Chara"));
        Assert.Null(Find("Robo"));
        Assert.Equal(1, PlayerPrefs.GetInt(Scenes.DropNames[2]));
        // Dead: the second touch of that frame and the held fire do nothing, and the pause menu still answers.
        Assert.Equal(-1, chara.CurrentHealthPoints);
        Assert.True(Count("MainFire(Clone)") <= shots);
        Press("PauseGame");
        Assert.NotNull(Find("txtPause"));

        // Nine bars share any maximum health.
        chara = StartLevel();
        // 18 of 20 hides LifeBar0 just as 9 of 10 did.
        chara.MaxHealthPoints = chara.CurrentHealthPoints = 20;
        Touch(1);
        Assert.Equal(0, Find<Image>("LifeBar0").color.a);
        Assert.Equal(1, Find<Image>("LifeBar1").color.a);
    }

    [Theory]
    [InlineData(3000, "156", 166)]
    [InlineData(2000, "0", 10)]
    public void StageCompletedAddsApFromTheScoreAndDifficulty(long score, string shown, int saved)
    {
        // At HardnessLevel 2 with 10 AP saved, a score of 3000 shows 156 and saves 166, while 2000
        // shows 0 and leaves 10, so the shown AP is added to the saved total.
        PlayerPrefs.SetInt("HardnessLevel", 2);
        PlayerPrefs.SetInt("AP", 10);
        var chara = StartLevel();
        chara.PlayerScore = score;
        Run("");
        chara.StageCompletedTrigger();
        Assert.NotNull(Find("lblStageCompleted"));
        Assert.Equal(shown, Text("txtCollectedAP"));
        Assert.Equal(saved, PlayerPrefs.GetInt("AP"));
    }

    [Fact]
    public void PauseStopsTimeThenRestartsQuitsOrResumes()
    {
        StartLevel();
        var gear = Spawn(0).transform;
        Run("");
        // While paused the gear stays put; PassaiveON restarts the level with the tutorial and the
        // time scale back at 1.
        Press("PauseGame");
        var x = gear.position.x;
        Run("10");
        Assert.Equal(x, gear.position.x);
        Assert.NotNull(Find("txtPause"));
        Press("PassaiveON");
        Run("4");
        Assert.NotNull(Find("HelpCanvas"));
        Assert.Equal(1, Time.timeScale);

        StartLevel();
        // Cancel in the pause menu goes to the main menu.
        Press("PauseGame");
        Press("Cancel");
        Run("4");
        Assert.Equal("MainMun", Scene);

        StartLevel();
        Press("PauseGame");
        // After resuming, the pause keys load no scene and the gear moves again.
        Run("send MainChara cmdResumePlaying");
        gear = Spawn(0).transform;
        Press("PassaiveON");
        Press("Cancel");
        Run("10");
        Assert.Equal("Level1", Scene);
        Assert.Null(Find("pnlLoading"));
        Assert.True(gear.position.x < 0);
    }
}
