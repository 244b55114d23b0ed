// The start: a short host that does the engine's part. It loads MainMun, builds each scene the scripts load
// (Scenes), feeds the input read from standard input, one command a line, and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Start("MainMun");
        Print();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
            Print();
        }
    }

    // `[frames] [Button ...] [Axis=value ...]`, `send <object> <method> [argument]` or `collide <object> <other> [collider]`.
    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case "send":
                Find(w[1]).SendMessage(w[2], w.Length < 4 ? null : int.TryParse(w[3], out var n) ? n : w[3]);
                return;
            case "collide":
                Collide(Find(w[1]), Find(w[2]), w.ElementAtOrDefault(3));
                return;
        }
        var counted = int.TryParse(w.FirstOrDefault(), out var frames);
        var held = w.Skip(counted ? 1 : 0).ToList();
        Input.Hold(held.Where(x => !x.Contains('=')),
            held.Where(x => x.Contains('=')).ToDictionary(x => x.Split('=')[0], x => float.Parse(x.Split('=')[1], CultureInfo.InvariantCulture)));
        Engine.Step(counted ? frames : 1);
    }

    // An active object by name; `name#n` is the n-th (from 0) of the active objects that share that name.
    public static GameObject Find(string name)
    {
        var at = name.Split('#');
        return at.Length == 1 ? GameObject.Find(name)
            : UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == at[0]).ElementAt(int.Parse(at[1])).gameObject;
    }

    // A contact from physics: <obj> is told of <other>; its own collider is the child named <collider>, or itself.
    public static void Collide(GameObject obj, GameObject other, string collider = null)
    {
        var part = collider == null ? obj : Descendant(obj, collider);
        var own = part.GetComponent<Collider2D>() ?? part.AddComponent<Collider2D>();
        obj.SendMessage("OnCollisionEnter2D", new Collision2D(other, own, other.transform.position));
    }

    static GameObject Descendant(GameObject g, string name) =>
        g.transform.Cast<Transform>().Select(t => t.name == name ? t.gameObject : Descendant(t.gameObject, name)).FirstOrDefault(x => x != null);

    public static void Print()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (var t in UnityEngine.Object.FindObjectsOfType<TMP_Text>()) Console.WriteLine(t.name + ": " + t.text);
    }
}
