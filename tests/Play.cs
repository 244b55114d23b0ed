// Shared steps for the tests: start the host in a scene, feed it the host's own commands, read the screen.
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    /// <summary>
    /// Every test starts with cleared prefs, so difficulty, AP and saved drops take their defaults.
    /// Tests run one at a time because they share one host and its prefs.
    /// </summary>
    protected Play() => PlayerPrefs.DeleteAll();

    protected static void Start(string scene) => Scenes.Start(scene);

    protected static void Run(string line) => Program.Run(line);

    // A button held for one frame, then released for one.
    protected static void Press(string button)
    {
        Run("1 " + button);
        Run("");
    }

    // Level1 with the tutorial skipped and closed, so that the plan spawns.
    protected static MainChara StartLevel()
    {
        Start("Level1");
        Press("Cancel");
        Press("Submit");
        return Find<MainChara>("MainChara");
    }

    // An enemy as its prefab holds it (the host's Scenes.Enemy) with these children, switched on beside the scene.
    protected static T Enemy<T>(string name, params string[] children) where T : EnamyContorl
    {
        var e = Scenes.Enemy<T>(name);
        foreach (var c in children) new GameObject(c).transform.SetParent(e.transform);
        // The enemy is enabled only after its children are attached, so its first frame already
        // finds them.
        e.gameObject.SetActive(true);
        return e;
    }

    // The player fires once and the gun's shot touches the target (or its child collider); the pet's shot is taken away.
    protected static void Shoot(string target, string collider = "")
    {
        Press("MainFire");
        // With the empty default the line ends in a space, for when the body itself is hit.
        Run("collide " + target + " MainFire(Clone) " + collider);
        Object.Destroy(Program.Find("MainFire(Clone)#1"));
    }

    protected static T[] All<T>() where T : Object => Object.FindObjectsOfType<T>();

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Find<T>(string name) => Find(name).GetComponent<T>();

    protected static string Text(string name) => Find<TMP_Text>(name).text;

    protected static string Scene => SceneManager.GetActiveScene().name;
}
