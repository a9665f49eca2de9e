// The start: does the Unity player's part for the game's scripts. It builds the "menu" and "jeux"
// scenes in code, runs frames and triggers from the commands typed on standard input, one a line,
// and prints what happened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scene name and the object list describe the one scene built at a time; Load, Run, Frames and
/// Status all read them, so a new Load replaces everything earlier calls found.
/// </summary>
public static class Program
{
    public static string scene;
    /// <summary>
    /// Every object of the current scene in creation order; Find returns the first match by name,
    /// and Frames sends Update in this order.
    /// </summary>
    static readonly List<GameObject> objects = new List<GameObject>();

    public static void Main()
    {
        Load("menu");
        string line;
        // The quit flag is checked before each read, so once a command calls Application.Quit no
        // later line is read or run.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    /// <summary>
    /// An unknown name throws ArgumentException, which Run turns into an "error:" line.
    /// </summary>
    public static GameObject Find(string name) =>
        objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

    /// <summary>Builds the scene anew and sends Start to each of its objects.</summary>
    public static void Load(string name)
    {
        scene = name;
        // Cleared before building so that Find never returns an object of the scene left behind.
        objects.Clear();
        if (name == "menu") Add<menu>("menu");
        else BuildJeux();
        // Start goes out only after every object is built and wired, so the fields set in
        // BuildJeux are already set when Start runs. Inactive objects, such as each bariere2, get
        // no Start because SendMessage skips them.
        foreach (var o in objects) o.SendMessage("Start");
    }

    static void BuildJeux()
    {
        var p = Add<perso>("perso");
        p.self = p.gameObject;
        p.rb = p.gameObject.AddComponent<Rigidbody>();
        var cam = Add<camera>("camera", true);
        cam.self = cam.gameObject;
        foreach (var name in new[] { "mur", "blockvert1", "blockquidisparet", "trou", "indice" }) Add(name);
        Add("vitre", true);
        // Seven levers, each owning two barriers named after it, e.g. "levier3.bariere1" and
        // "levier3.bariere2"; the second barrier starts inactive.
        for (int i = 1; i <= 7; i++)
        {
            var l = Add<levier>("levier" + i);
            l.bariere1 = Add(l.gameObject.name + ".bariere1");
            l.bariere2 = Add(l.gameObject.name + ".bariere2");
            l.bariere2.SetActive(false);
        }
        var key = Add<clef>("clef");
        key.self = key.gameObject;
        var door = Add<porte>("porte");
        door.self = door.gameObject;
        var front = Add<avant>("avant", true);
        // Each public field of avant gets the object of the same name. Every such field therefore
        // needs a same-named object added above, or Find throws while the scene is built.
        foreach (var field in typeof(avant).GetFields()) field.SetValue(front, Find(field.Name));
        Add<arriere>("arriere", true);
        Add<droite>("droite", true);
        Add<gauche>("gauche", true);
        Add<passage>("passage", true);
        // Trigger zones are hidden: their Renderer is disabled, but they keep a Collider.
        Add<teleporteur_QCM>("teleporteur_QCM", true).persoGO = p.gameObject;
        var t1 = Add<teleporteur>("teleporteur1", true);
        var t2 = Add<teleporteur>("teleporteur2", true);
        t1.perso = t2.perso = p.gameObject;
        // The two teleporters name each other as arrival, with arrival points at x 10 and x -10.
        t1.TParrive = t2;
        t2.TParrive = t1;
        t1.pointArrive = new Vector3(10, 1, 0);
        t2.pointArrive = new Vector3(-10, 1, 0);
        Add<TP_labyrinthe>("TP_labyrinthe", true).perso = p.gameObject;
        Add<TP_labyrinthe2>("TP_labyrinthe2", true).perso = p.gameObject;
        Add<TP_labyrinthe3>("TP_labyrinthe3", true).perso = p.gameObject;
        Add<TP_labyrinthe4>("TP_labyrinthe4", true).perso = p.gameObject;
        Add<TP_labyrinthe5>("TP_labyrinthe5", true).perso = p.gameObject;
        Add<modification_camera>("modification_camera", true).Camera = cam.gameObject;
        Add<text>("text", true).txt = Find("indice");
    }

    /// <summary>An object with a Collider and a Renderer, disabled when hidden.</summary>
    static GameObject Add(string name, bool hidden = false)
    {
        var o = new GameObject(name);
        // This Collider is what the enter and exit commands pass to the other object.
        o.AddComponent<Collider>();
        o.AddComponent<Renderer>().enabled = !hidden;
        objects.Add(o);
        return o;
    }

    static T Add<T>(string name, bool hidden = false) where T : Component, new() => Add(name, hidden).AddComponent<T>();

    /// <summary>Plays one command and returns the line to print.</summary>
    public static string Run(string line)
    {
        // Extra spaces are dropped. An empty line gives a null first word and falls to the default
        // error.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "press":
                    var key = Enum.Parse<KeyCode>(words[1]);
                    int n = Count(words, 2);
                    // The key stays held for all n frames but counts as pressed only in the first,
                    // because Frames clears pressed after each frame.
                    Input.held.Add(key);
                    Input.pressed.Add(key);
                    Frames(n);
                    break;
                case "mouse":
                    // Only the X and Y axes are accepted. The value is parsed with a dot decimal
                    // on any machine and stays set under "Mouse X" or "Mouse Y" for the n frames.
                    if (words[1] != "X" && words[1] != "Y") throw new ArgumentException("no axis " + words[1]);
                    var value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    n = Count(words, 3);
                    Input.axes["Mouse " + words[1]] = value;
                    Frames(n);
                    break;
                case "enter":
                case "exit":
                    // Both names are looked up before either message goes out, so a bad name sends
                    // nothing. Each side then gets the other's Collider, and an inactive side
                    // skips it.
                    GameObject a = Find(words[1]), b = Find(words[2]);
                    var message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                    a.SendMessage(message, b.GetComponent<Collider>());
                    b.SendMessage(message, a.GetComponent<Collider>());
                    break;
                case "click":
                    var menu = Find("menu").GetComponent<menu>();
                    // DeclaredOnly keeps the methods menu inherits out of the buttons. In the jeux
                    // scene Find("menu") throws, so click prints an error.
                    var button = typeof(menu).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    (button ?? throw new ArgumentException("no button " + words[1])).Invoke(menu, null);
                    break;
                case "show":
                    var o = Find(words[1]);
                    // show returns the object's line alone and skips both the pending-scene check
                    // and Status.
                    return $"{o.name} active={o.activeSelf} position={o.transform.position} rotation={o.transform.eulerAngles}";
                default:
                    throw new ArgumentException("no command " + line);
            }
        }
        catch (Exception e)
        {
            // Changes made before the failure stay, and a scene asked for before it stays pending.
            return "error: " + e.Message;
        }
        // A scene asked for during the command is built here, so the Status line below already
        // describes the new scene; e.g. "press Escape" prints the menu line.
        if (SceneManager.sceneToLoad is string next)
        {
            SceneManager.sceneToLoad = null;
            Load(next);
        }
        return Status();
    }

    /// <summary>
    /// The frame count is optional and defaults to 1. A non-number throws, and a zero or negative
    /// count runs no frame.
    /// </summary>
    static int Count(string[] words, int at) => words.Length > at ? int.Parse(words[at], CultureInfo.InvariantCulture) : 1;

    /// <summary>Sends Update to each object n times; the frames left once a scene is asked for are dropped.</summary>
    static void Frames(int n)
    {
        // The loop stops as soon as a scene is asked for, so in "press Escape 5" the four frames
        // after the first are dropped.
        for (int i = 0; i < n && SceneManager.sceneToLoad == null; i++)
        {
            foreach (var o in objects) o.SendMessage("Update");
            Input.pressed.Clear();
        }
        // Input lasts only for this command: the next command starts with no key held and no axis
        // set.
        Input.held.Clear();
        Input.axes.Clear();
    }

    static string Status()
    {
        if (scene == "menu") return $"menu cursor={Cursor.visible}";
        var p = Find("perso").GetComponent<perso>();
        // Invariant formatting keeps the dot decimal, so the line compares equal on any machine.
        return FormattableString.Invariant($"jeux perso={p.transform.position} rotation={p.rotation:F2} sensibilite={p.sensibilite:F2} velocity={p.rb.velocity} touche_sol={p.touche_sol} avant={perso.avant} arriere={perso.arriere} droite={perso.droite} gauche={perso.gauche} clef={perso.clef} points_QCM={perso.points_QCM} cursor={Cursor.visible}");
    }
}
