/*
 * Drives the level through the host's frame, send and collide commands to check the bonus selector
 * and what each bonus does. Take spawns a selector from the level's prefab, advances its icon with
 * ChangeWeponIcon messages and lets the player touch it, so its argument picks the bonus by how
 * many times the icon was advanced. Each test begins with StartLevel, so counts and timers start
 * at the level's start. The assertions read the HUD texts and image alphas that the bonuses
 * change.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class BonusTests : Play
{
    // A bonus selector cycled to that bonus, then touched by the player.
    static void Take(int bonus)
    {
        Object.Instantiate(Find<Level1>("Level").TheBunusWeopnSelection);
        Run("");
        for (var i = 0; i < bonus; i++) Run("send BonusSelector(Clone) ChangeWeponIcon");
        Run("collide BonusSelector(Clone) Chara");
        Run("");
    }

    /// <summary>
    /// Bars and clock parts are shown or hidden by their alpha, so 1 means lit and 0 means dark.
    /// </summary>
    static float Alpha(string image) => Find<Image>(image).color.a;

    [Fact]
    public void ShotsCycleTheSelectorAndItsBonusLastsUntilTheClockRunsOut()
    {
        var chara = StartLevel();
        var selector = Object.Instantiate(Find<Level1>("Level").TheBunusWeopnSelection);
        Run("");
        // A player shot on the selector is expected to vanish and set the animator's UpperHit
        // flag.
        Shoot("BonusSelector(Clone)");
        Run("");
        Assert.Null(Find("MainFire(Clone)"));
        Assert.True(selector.GetComponent<Animator>().GetBool("UpperHit"));
        Run("send BonusSelector(Clone) ChangeWeponIcon");
        Assert.Equal("BonusIcon1", Find<SpriteRenderer>("Icon").sprite.name);
        Assert.Equal(Color.blue, Find<SpriteRenderer>("Frame").color);
        Run("collide BonusSelector(Clone) Chara");
        Run("");
        Assert.Null(Find("BonusSelector(Clone)"));
        Assert.Equal("BonusTaken", chara.MyMousthSounder.clip.name);
        Assert.Equal(40, chara.MoveSpeed);
        Assert.Equal("1", Text("txtItem0Count"));
        Assert.Equal("BonusIcon1", chara.Item0Image.sprite.name);

        // Take(0) and Take(3) stack two more bonuses on the first: the speed text reads 4, move
        // speed is 30 and item 2 shows one.
        Take(0);
        Take(3);
        Assert.Equal("4", Text("txtBultSpeed"));
        Assert.Equal(30, chara.MoveSpeed);
        Assert.Equal("1", Text("txtItem2Count"));
        // The clock parts go dark in turn as time passes: after 1020 frames part 10 is dark while
        // part 17 is still lit.
        Run("1020");
        Assert.Equal(0, Alpha("ClockParts10"));
        Assert.Equal(1, Alpha("ClockParts17"));
        // Each bonus lapses on its own clock: 1050 frames later the speed text reads 5 and item 1
        // is spent, and 1000 frames after that items 0 and 2 are spent too.
        Run("1050");
        Assert.Equal("5", Text("txtBultSpeed"));
        Assert.Equal("0", Text("txtItem1Count"));
        Run("1000");
        Assert.Equal(30, chara.MoveSpeed);
        Assert.Equal("0", Text("txtItem0Count"));
        Assert.Equal("0", Text("txtItem2Count"));
    }

    [Fact]
    public void DamageShieldAndFullHealthBonuses()
    {
        var chara = StartLevel();
        Enemy<EnamyContorl>("Hurter").HittingDamage = 7;
        // Hurter's hit of 7 takes health down before the full-health bonus is tested.
        Run("collide Hurter Chara");
        Take(4);
        Assert.Equal("2", Text("txtBultDamage"));
        Assert.Equal(1, Alpha("PowerBar1"));
        // Full health shows 10, stops the damage smoke and lights the first life bar again.
        Take(5);
        Assert.Equal("10", Text("txtHealthPoint"));
        Assert.False(chara.DamageSmoke.isPlaying);
        Assert.Equal(1, Alpha("LifeBar0"));
        Take(2);
        Assert.NotNull(Find("Shield"));
        // With the shield up, another hit of 7 leaves health at 10 and the shield's hit points at
        // 3.
        Enemy<EnamyContorl>("Hurter").HittingDamage = 7;
        Run("collide Hurter Chara");
        Run("");
        Assert.Equal("10", Text("txtHealthPoint"));
        Assert.Equal(3, chara.ShildHitPoints);
        Assert.Equal(0, Alpha("ClockParts27"));
        // After 2600 frames the damage bonus has run out: damage 0 and PowerBar0 dark.
        Run("2600");
        Assert.Equal("0", Text("txtBultDamage"));
        Assert.Equal(0, Alpha("PowerBar0"));
        Assert.Equal("1", Text("txtItem2Count"));
        StartLevel();
        // Four damage bonuses in a row: each selector is removed on pickup and the damage text
        // climbs to 8 with bar 5 lit.
        for (var i = 0; i < 4; i++) Take(4);
        Assert.Null(Find("BonusSelector(Clone)"));
        Assert.Equal("8", Text("txtBultDamage"));
        Assert.Equal(1, Alpha("PowerBar5"));
    }

    [Fact]
    public void DropsAreCollectedStickToTheGroundAndExpire()
    {
        var chara = StartLevel();
        Object.Instantiate(Scenes.Drop(3));
        Run("collide Drop3(Clone) Chara");
        Run("");
        Assert.Null(Find("Drop3(Clone)"));
        Assert.Equal(Scenes.DropNames[3], chara.CollectedDropsNames.Peek());
        Assert.Equal("CollectDrop", chara.MyMousthSounder.clip.name);
        var drop = Object.Instantiate(Scenes.Drop(4)).transform;
        Run("collide Drop4(Clone) Ground");
        Assert.Equal(Find("Ground").transform, drop.parent);
        var x = drop.position.x;
        // 495 frames carry the grounded drop 49.5 units left, 0.1 per frame, and it is gone within
        // the next 10 frames.
        Run("495");
        Assert.Equal(x - 49.5f, drop.position.x, 0.01f);
        Assert.NotNull(Find("Drop4(Clone)"));
        Run("10");
        Assert.Null(Find("Drop4(Clone)"));
    }
}
