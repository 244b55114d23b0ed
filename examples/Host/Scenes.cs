// The host's part of a scene file: on sceneLoaded it builds the scene of that name (the static method of this
// class named after it) from the project's own components, wired to each other and to placeholder prefabs,
// sprites and clips. Roots are built inactive and switched on once wired, so Awake sees its fields.
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly List<GameObject> roots = new List<GameObject>();
    static GameObject prefabs;

    /// <summary>
    /// This runs on the first use of Scenes, e.g. Start. A scene loaded before that is not built.
    /// </summary>
    static Scenes() => SceneManager.sceneLoaded += s => Build(s.name);

    // A fresh start of the program in that scene.
    public static void Start(string scene)
    {
        Engine.Reset();
        SceneManager.LoadScene(scene);
    }

    static void Build(string scene)
    {
        roots.Clear();
        prefabs = new GameObject("Prefabs");
        // It is made without New, so it is not in roots and is never switched on; everything under
        // it stays inactive.
        prefabs.SetActive(false);
        // Only a private static method with exactly this name is found. Any other scene name
        // builds nothing.
        typeof(Scenes).GetMethod(scene, BindingFlags.NonPublic | BindingFlags.Static)?.Invoke(null, null);
        // Roots switch on in creation order, so their Awake calls run in that order, after all
        // wiring is done.
        foreach (var r in roots) r.SetActive(true);
    }

    static GameObject New(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        // Roots start inactive so no Awake runs before the fields are set; children switch on with
        // their root.
        if (parent == null) { go.SetActive(false); roots.Add(go); }
        else go.transform.SetParent(parent.transform);
        return go;
    }

    // A prefab: held under an inactive root that is never switched on; its clones are live.
    public static GameObject Prefab(string name) => New(name, prefabs);

    static T Add<T>(string name, GameObject parent = null) where T : Component => New(name, parent).AddComponent<T>();

    static TMP_Text Text(string name, GameObject parent, string text = "")
    {
        var t = Add<TMP_Text>(name, parent);
        t.text = text;
        return t;
    }

    // A text typed letter by letter, whose animator fades it out.
    static TMP_Text Typed(string name, GameObject parent, string text)
    {
        var t = Text(name, parent, text);
        t.gameObject.AddComponent<Animator>();
        t.gameObject.AddComponent<AnimationText>().theTextControl = t;
        return t;
    }

    static Slider Slider(string name, GameObject parent, float min, float max)
    {
        var s = Add<Slider>(name, parent);
        s.minValue = min;
        s.maxValue = max;
        return s;
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void MainCamera()
    {
        var c = Add<Camera>("MainCamera");
        c.gameObject.tag = "MainCamera";
        // Shows 100 units of height, from y = -50 to 50.
        c.orthographicSize = 50;
        c.transform.position = new Vector3(0, 0, -10);
    }

    static pnlLoadingController Loading(GameObject parent)
    {
        var panel = New("pnlLoading", parent);
        panel.SetActive(false);
        Text("txtLoading", panel, "Loading...");
        var l = panel.AddComponent<pnlLoadingController>();
        l.TheLoadingSlider = Slider("sldLoading", panel, 0, 1);
        return l;
    }
}
