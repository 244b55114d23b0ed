// The Level1 scene: the level with the prefabs its plan spawns (five gear kinds, the gear boss, the bonus
// selector), the player with its gun, shield, pet and HUD, the pause and loading panels, the tutorial (GameHelp),
// the ground and the sky.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Found by name through reflection when a scene called Level1 loads; every root that New makes
    /// here stays inactive until this method returns and Build switches them all on together, so
    /// each component's fields are filled before it wakes.
    /// </summary>
    static void Level1()
    {
        MainCamera();
        var levelObject = New("Level");
        levelObject.AddComponent<AudioSource>();
        var level = levelObject.AddComponent<Level1>();
        level.LevelBGM = Clip("LevelBGM");
        level.BossBGM = Clip("BossBGM");
        // A second AudioSource on a child named SFX, kept apart from the one added to the Level
        // root itself.
        level.SFX_ExtraMouth = Add<AudioSource>("SFX", levelObject);
        level.SpownOn = false;

        // Twelve drop prefabs, Drop0 to Drop11, named from DropNames by index; each gear kind
        // below takes a consecutive pair, e.g. GreenGear 0 and 1, RedGear 2 and 3, up to HugeGear
        // with 10 and 11.
        var drops = Enumerable.Range(0, 12).Select(i => Drop(i)).ToArray();
        // Slower than the default bullet speed of 100; Bullet tags it Bult on layer 6 like every
        // other bullet.
        var shot = Bullet<EnemyBulet>("EnemyShot", 60);
        shot.GetComponent<BultMove>().moveToRight = false;
        var red = Gear<StrightMove>("RedGear", 15, drops[2], drops[3]);
        var fire = red.gameObject.AddComponent<aFireEnamy>();
        fire.FireRate = 50;
        // EnemyBulet derives from classBult, so this lookup returns the EnemyBulet component added
        // by Bullet.
        fire.FireBult = shot.GetComponent<classBult>();
        // A single empty child of the red gear serves as its gun.
        fire.FireGun = new[] { New("Gun", red.gameObject) };
        // The order matters: index 3 must stay RoundGear for the radius set just below.
        level.EnamySpritsList = new List<GameObject>
        {
            Gear<StrightMove>("GreenGear", 20, drops[0], drops[1]).gameObject,
            red.gameObject,
            Gear<StrightMove>("BlueGear", 40, drops[4], drops[5]).gameObject,
            Gear<RoundRound>("RoundGear", 0, drops[6], drops[7]).gameObject,
            Gear<WaveMove>("JumpingGear", 20, drops[8], drops[9]).gameObject,
        };
        // RoundGear was built with speed 0, so its movement is set only by this radius and
        // RoundRound's own code.
        level.EnamySpritsList[3].GetComponent<RoundRound>().CircalRadious = 10;

        // Parented under the inactive Prefabs root, so the boss stays inactive here; Enemy leaves
        // its DropsList empty and nothing below replaces it.
        var boss = Enemy<GearBossController>("GearBoss", prefabs);
        boss.HelthPoints = 100;
        boss.KillScore = 1000;
        boss.DieOnHit = false;
        // Four empty children, one per named part, hung under the boss.
        foreach (var part in new[] { "Armed", "Body", "Charge", "GearMuzzle" }) New(part, boss.gameObject);
        // Mirrors the player's start at x -60.
        boss.transform.position = new Vector3(60, 0, 0);
        // Three drop-less gears, SmallGear0 to SmallGear2, at speeds 30 + 10·i: 30, 40 and 50.
        boss.SecondryGearAttack = Enumerable.Range(0, 3).Select(i => Gear<StrightMove>("SmallGear" + i, 30 + 10 * i).gameObject).ToArray();
        boss.MainFireBult = Gear<StrightMove>("HugeGear", 25, drops[10], drops[11]).gameObject;
        boss.AssampleSound = Clip("Assemble");
        boss.ArmedHit = Clip("ArmedHit");
        level.LevelBoss = boss.gameObject;

        // Built under Prefabs like the gears, so it stays inactive.
        var selector = Prefab("BonusSelector");
        var bonus = selector.AddComponent<DefendWeaponSelection>();
        selector.AddComponent<Animator>();
        selector.AddComponent<AudioSource>();
        Add<SpriteRenderer>("Icon", selector);
        Add<SpriteRenderer>("Frame", selector);
        // Six icon sprites, BonusIcon0 to BonusIcon5.
        bonus.IconList = Enumerable.Range(0, 6).Select(i => Art("BonusIcon" + i)).ToArray();
        bonus.onHitClip = Clip("SelectorHit");
        bonus.onDieClip = Clip("BonusTaken");
        level.TheBunusWeopnSelection = selector;

        // The returned player root is not kept here; its fields reach the level only through the
        // scene itself.
        Player();
        // Must run after the level exists, since GameHelp keeps a reference to it.
        Help(level);

        // The ground: its pieces loop from the last one's place; drops that land on one ride it.
        var ground = Add<BackGroundContorl>("Grounds");
        // The Grounds root points at itself; the pieces made below are its children.
        ground.GroundImage = ground.gameObject;
        for (var i = 0; i < 3; i++)
        {
            var piece = New("Ground", ground.gameObject);
            piece.tag = "Ground";
            // Pieces sit 100 apart on y -45: x 0, 100 and 200.
            piece.transform.position = new Vector3(100 * i, -45, 0);
        }
        var sky = New("Sky");
        sky.AddComponent<BackGroundMover>();
        // Clouds at x 80·i − 60: -60, 20 and 100, all at y 30.
        for (var i = 0; i < 3; i++) Add<SpriteRenderer>("Cloud" + i, sky).transform.position = new Vector3(80 * i - 60, 30, 0);
    }

    /// <summary>
    /// Builds the player root with its parts, pet and HUD, and returns the root.
    /// </summary>
    static GameObject Player()
    {
        var player = New("MainChara");
        var c = player.AddComponent<MainChara>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        c.MoveSpeed = 30;
        c.Robo = Add<Animator>("Robo", player).gameObject;
        c.Chara = Add<Animator>("Chara", player).gameObject;
        // Both visual parts share the Chara tag and layer 6, the same layer Bullet puts every
        // bullet on.
        foreach (var part in new[] { c.Robo, c.Chara }) { part.tag = "Chara"; part.layer = 6; }
        c.theHugeGun = New("theHugeGun", player);
        New("GunBase", c.theHugeGun);
        New("Barrel", c.theHugeGun);
        // The muzzle sits 8 units ahead of the gun along local x.
        New("Muzzle", c.theHugeGun).transform.localPosition = new Vector3(8, 0, 0);
        c.SheildRef = Add<Animator>("Shield", player).gameObject;
        // The shield starts hidden.
        c.SheildRef.SetActive(false);
        c.DamageSmoke = Add<ParticleSystem>("DamageSmoke", player);
        c.MyMousthSounder = Add<AudioSource>("Mouth", player);
        c.CollectDrop = Clip("CollectDrop");
        c.TakingHit = Clip("TakingHit");
        // Both player shots use the default speed of 100.
        c.MainFire = Bullet<BasicFire>("MainFire");
        c.SecondryFire = Bullet<BasicFire>("SecondryShot");
        // The secondary weapon part is the same object as the big gun.
        c.SecondryWeopnPart = c.theHugeGun;
        player.transform.position = new Vector3(-60, 0, 0);

        // The pet trails the player and fires with the main gun; the passive weapon fires from it.
        var pet = Add<smlRobo>("MyPet1");
        pet.Owner = player;
        pet.FireLocator = New("FireLocator", pet.gameObject);
        pet.transform.position = player.transform.position;
        c.MyPet1 = pet.gameObject;
        c.PassiveFire = Bullet<BasicFire>("PassiveFire");
        // The passive shot fires from the pet's locator, not from the player.
        c.PassiveFireingPart = pet.FireLocator;

        var hud = New("HUD");
        c.lblGameOver = Text("lblGameOver", hud, "GAME OVER");
        c.lblStageCompleted = Text("lblStageCompleted", hud, "STAGE COMPLETED");
        // Both end-of-level labels start hidden.
        c.lblGameOver.gameObject.SetActive(false);
        c.lblStageCompleted.gameObject.SetActive(false);
        c.txtCollectedAP = Text("txtCollectedAP", hud, "0");
        c.txtHealthPoint = Text("txtHealthPoint", hud);
        c.txtBultDamage = Text("txtBultDamage", hud);
        c.txtPlayerScore = Text("txtPlayerScore", hud, "0");
        c.txtBultSpeed = Text("txtBultSpeed", hud);
        c.Item0CountText = Text("txtItem0Count", hud);
        c.Item1CountText = Text("txtItem1Count", hud);
        c.Item2CountText = Text("txtItem2Count", hud);
        c.Item0Image = Add<Image>("imgItem0", hud);
        c.Item1Image = Add<Image>("imgItem1", hud);
        c.Item2Image = Add<Image>("imgItem2", hud);
        c.Weopon1 = Add<Image>("imgWeopon1", hud);
        c.Weopon2 = Add<Image>("imgWeopon2", hud);
        c.Weopon3 = Add<Image>("imgWeopon3", hud);
        // Nine opaque segments LifeBar0 to LifeBar8; PowerBar has six with alpha 0, so they start
        // invisible.
        c.LifeBar = Bar("LifeBar", hud, 9, 1);
        c.PowerBar = Bar("PowerBar", hud, 6, 0);
        // Three bonus clocks with ids 0, 1 and 2, each given the player.
        c.BunsHander01 = Clock(0, hud, player);
        c.BunsHander02 = Clock(1, hud, player);
        c.BunsHander03 = Clock(2, hud, player);
        c.pnlPuseMenu = New("pnlPuseMenu", hud);
        Text("txtPause", c.pnlPuseMenu, "PAUSED: PassaiveON restarts, Cancel quits to the menu");
        // The pause panel starts hidden.
        c.pnlPuseMenu.SetActive(false);
        c.LoadingScreen = Loading(hud);
        return player;
    }

    /// <summary>
    /// Level1 is passed in here, so it is a LevelContorl.
    /// </summary>
    static void Help(LevelContorl level)
    {
        var canvas = New("HelpCanvas");
        var help = canvas.AddComponent<GameHelp>();
        help.HelpCanvas = canvas.AddComponent<Canvas>();
        // Typed adds an Animator and an AnimationText that drives this text.
        help.MsgText = Typed("txtHelpMsg", canvas, "Hello pilot! Shall I show you around?");
        help.NextButton = Text("txtNextButton", canvas, "Yes please");
        help.SkipButton = Text("txtSkipButton", canvas, "No thanks");
        help.TheLevelContorl = level;
        // Twelve tutorial steps shown after the greeting.
        help.StepsText = new[]
        {
            "Move with the arrow keys.", "MainFire shoots the big gun.", "Hold it to keep firing.",
            "ScondrayFire shoots the second gun.", "Hold GunControl and move up or down to turn the gun.",
            "Gears that touch you hurt you.", "Red gears shoot back.", "Defeated gears may leave drops.",
            "Drops become weapons in the upgrade machine.", "Shoot the bonus selector to change its bonus.",
            "Touch it to take the bonus.", "PauseGame pauses. Good luck!",
        };
    }

    // An enemy as its prefab holds it: animator, voice, hit and die sounds, a die cloud.
    public static T Enemy<T>(string name, GameObject parent = null) where T : EnamyContorl
    {
        // With no parent this becomes a root; Level1 always passes Prefabs.
        var e = Add<T>(name, parent);
        e.gameObject.AddComponent<Animator>();
        e.gameObject.AddComponent<AudioSource>();
        e.TakeDamge = Clip("GearHit");
        e.DieingSound = Clip("GearDie");
        // Each call makes its own DieCloud prefab, so several prefabs share that name.
        e.DieEffect = Prefab("DieCloud");
        e.DieEffect.AddComponent<kill>();
        // Empty by default; Gear replaces it with the drops it is given.
        e.DropsList = new aDrop[0];
        return e;
    }

    /// <summary>
    /// Builds a plain EnamyContorl enemy plus a movement of type T, and returns the movement, so
    /// callers reach the object through .gameObject.
    /// </summary>
    static T Gear<T>(string name, float speed, params aDrop[] drops) where T : aBehaviour
    {
        var gear = Enemy<EnamyContorl>(name, prefabs);
        gear.DropsList = drops;
        var move = gear.gameObject.AddComponent<T>();
        move.travalSpeed = speed;
        // Every gear starts with direction (1, 0, 0).
        move.qDirection = Vector3.right;
        return move;
    }

    // A bullet prefab: the player's are tagged Bult on layer 6.
    public static GameObject Bullet<T>(string name, float speed = 100) where T : classBult
    {
        var b = Prefab(name);
        b.tag = "Bult";
        b.layer = 6;
        b.AddComponent<T>();
        // The sprite takes the prefab's name.
        b.AddComponent<SpriteRenderer>().sprite = Art(name);
        // The speed goes on BultMove, not on the bullet component.
        b.AddComponent<BultMove>().travalSpeed = speed;
        return b;
    }

    // A drop prefab; placeholder rarity: every kill leaves one of its enemy's drops.
    public static aDrop Drop(int i)
    {
        // An index outside 0–11 throws on DropNames after the prefab is already made.
        var d = Prefab("Drop" + i).AddComponent<aDrop>();
        d.dropName = DropNames[i];
        // The same rarity, 5, for every drop.
        d.RarityPers = 5;
        d.gameObject.AddComponent<SpriteRenderer>().sprite = Art("Drop" + i);
        return d;
    }

    static Image Bar(string name, GameObject parent, int parts, float alpha)
    {
        var bar = Add<Image>(name, parent);
        // Children are named name + index, e.g. Bar("PowerBar", hud, 6, 0) gives PowerBar0 to
        // PowerBar5, all white with the given alpha.
        for (var i = 0; i < parts; i++) Add<Image>(name + i, bar.gameObject).color = new Color(1, 1, 1, alpha);
        return bar;
    }

    static GameObject Clock(int id, GameObject hud, GameObject player)
    {
        var clock = Add<WeponActivetionTime>("BonusClock" + id, hud);
        clock.ClockID = id;
        clock.PlayerHandler = player;
        // Eight transparent segments in a bar nested under the clock; only its transform is kept.
        clock.ClockParts = Bar("ClockParts" + id, clock.gameObject, 8, 0).transform;
        return clock.gameObject;
    }
}
