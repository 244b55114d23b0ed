/*
 * Checks each movement and removal component by placing it on a bare object at a known spot and
 * running frames. Mover creates the object with named children and adds the component, so each one
 * starts from a plain transform and not from a prefab. The expected positions follow from the
 * speeds set here and the frame counts run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MoverTests : Play
{
    static T Mover<T>(string name, float x, float y, params string[] children) where T : Component
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        foreach (var c in children) new GameObject(c).transform.SetParent(g.transform);
        return g.AddComponent<T>();
    }

    [Fact]
    public void MoversMoveTheirObjectsAsWritten()
    {
        StartLevel();
        var straight = Mover<StrightMove>("Straight", 0, 0);
        straight.travalSpeed = 10;
        var wave = Mover<WaveMove>("Wave", 0, 48);
        wave.travalSpeed = 20;
        wave.qDirection = Vector3.right;
        var round = Mover<RoundRound>("Round", 0, 0);
        round.CircalRadious = 10;
        round.transform.localRotation = Quaternion.AngleAxis(90, Vector3.forward);
        var follower = Mover<FallowObject>("Follower", -60, 20, "Eye");
        follower.LookAtTarget = true;
        var right = Mover<BultMove>("Right", 0, 0);
        var left = Mover<BultMove>("Left", 0, 0);
        right.travalSpeed = left.travalSpeed = 10;
        left.moveToRight = false;
        var plain = Mover<aBehaviour>("Plain", 0, 0);
        plain.qDirection = new Vector3(0, 1, 0);
        plain.travalSpeed = 10;
        // Over 50 frames: straight at 10 ends at x -10, wave at 20 at x -20 with y inside ±50, the
        // circler of radius 10 at y 10, the follower from y 20 at 15 with Eye turned to 90, the
        // bullets at ±10, and the plain behaviour, aimed up at 10, at y -10.
        Run("50");
        Assert.Equal(-10, straight.transform.position.x, 0.01f);
        Assert.Equal(-20, wave.transform.position.x, 0.01f);
        Assert.InRange(wave.transform.position.y, -50, 50);
        Assert.Equal(10, round.transform.position.y, 0.01f);
        Assert.Equal(15, follower.transform.position.y, 0.01f);
        Assert.Equal(90, Find("Eye").transform.rotation.eulerAngles.z, 0.01f);
        Assert.Equal(10, right.transform.position.x, 0.01f);
        Assert.Equal(-10, left.transform.position.x, 0.01f);
        Assert.Equal(-10, plain.transform.position.y, 0.01f);
    }

    [Fact]
    public void PetTrailBackgroundsCameraAndRemovals()
    {
        var chara = StartLevel();
        Run("40 Horizontal=1");
        // After 40 frames the pet trails the player by 29 × 0.6 = 17.4 units in x.
        Assert.Equal(chara.transform.position.x - 29 * 0.6f, Find("MyPet1").transform.position.x, 0.01f);

        var loop = Find("Grounds").transform;
        // Ground and cloud are placed just past the left edge so that the run shows them wrapping
        // to 190–200 and 100–110.
        loop.GetChild(0).position = new Vector3(-99.5f, 0, 0);
        Find("Cloud0").transform.position = new Vector3(-109.8f, 0, 0);
        var pan = Mover<CamerController>("Pan", 0, 0);
        pan.speed = 10;
        // The camera at speed 10 with clampRight 1 stops between 1 and 1.2.
        pan.clampRight = 1;
        var bullet = Mover<BasicFire>("Shot", 0, 0);
        var offScreen = Mover<BasicFire>("Lost", 100, 0);
        Mover<kill>("Killed", 0, 0);
        var gun = Mover<aWeapon>("Gun", 0, 0);
        // With cooldown 2, six fires in the same frame make two bolts.
        gun.FireCoolDownRate = 2;
        gun.BultType = Scenes.Bullet<BasicFire>("Bolt").GetComponent<classBult>();
        Run("send Killed killMe");
        Run("20 RightArrow");
        for (var i = 0; i < 6; i++) gun.FireWeapon(new Vector2(0, 0), Quaternion.identity);
        Assert.InRange(loop.GetChild(0).position.x, 190, 200);
        Assert.InRange(Find("Cloud0").transform.position.x, 100, 110);
        Assert.InRange(pan.transform.position.x, 1, 1.2f);
        Assert.Null(Find("Killed"));
        Assert.Null(Find("Lost"));
        Assert.NotNull(Find("Shot"));
        Assert.Equal(2, All<BasicFire>().Count(b => b.name == "Bolt(Clone)"));
        // Shot at x 0 outlives Lost at x 100 but is gone 81 frames later.
        Run("81");
        Assert.Null(Find("Shot"));
    }
}
