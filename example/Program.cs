// The engine's part: loads the scenes, runs the frames, feeds the typed input and prints the screen.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads one command per line and drives the engine by hand: a command may set GUI or Input state,
/// runs one or more Engine.Frame calls, and prints what the scripts left on screen or in an
/// object's fields.
/// </summary>
public static class Host
{
    public static void Main() => Run(Console.In);

    /// <summary>
    /// Start must run first, since it registers the scenes and loads scene 0; the loop ends when
    /// the input runs out or a script calls Application.Quit.
    /// </summary>
    public static void Run(TextReader input)
    {
        Start();
        string line;
        while (!Application.quitting && (line = input.ReadLine()) != null) Command(line);
    }

    public static void Start()
    {
        // With the invariant culture, float.Parse in wait and the numbers that show prints use a
        // dot as the decimal mark on every machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.quitting = false;
        Scenes.Register();
        Engine.LoadFirstScene();
    }

    public static void Command(string line)
    {
        // Splitting into at most two parts keeps the rest of the line as one name, so names with
        // spaces such as First Person Controller stay whole; a blank line gives an empty command,
        // which does nothing.
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1] : null;
        // Only ArgumentException becomes a printed message: an unknown name from Named, or wait
        // with no number, since float.Parse(null) throws ArgumentNullException.
        try { Do(words[0], name); }
        catch (ArgumentException e) { Console.WriteLine(e.Message); }
    }

    static void Do(string command, string name)
    {
        switch (command)
        {
            case "wait":
                // Turns seconds into whole frames of 1/64 second: wait 1 runs 64 frames, and wait
                // 0.1 gives 6.4, rounded to 6; the loop stops early once a script quits.
                for (int i = (int)Math.Round(float.Parse(name) / Engine.frameTime); i > 0 && !Application.quitting; i--) Engine.Frame();
                break;
            case "click":
                // Engine.Frame clears GUI.drawn before its OnGUI pass and GUI.click after it, so
                // the label is seen only by this frame's OnGUI, and the check below sees only this
                // frame's buttons.
                GUI.click = name;
                Engine.Frame();
                if (!GUI.drawn.Contains("button " + name)) Console.WriteLine($"no button {name} on screen");
                break;
            case "point":
                Camera camera = Components<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy);
                Input.mousePosition = camera.WorldToScreenPoint(Named(name).transform.position);
                break;
            case "press":
                // Pressing and releasing across two frames makes GetButtonDown true in the first
                // and GetButtonUp in the second, because Input.EndFrame clears both sets after
                // every frame.
                Input.Press(name);
                Engine.Frame();
                Input.Release(name);
                Engine.Frame();
                break;
            // Puts whichever player the scene has, Player in the houses or First Person Controller
            // in the bedroom, onto the object, then runs a frame so that trigger zones there can
            // fire.
            case "walk":
                (GameObject.Find("Player") ?? GameObject.Find("First Person Controller")).transform.position = Named(name).transform.position;
                Engine.Frame();
                break;
            case "show":
                if (name == null) ShowScreen(); else ShowObject(Named(name));
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: wait S, click LABEL, point NAME, press BUTTON, walk NAME, show, show NAME");
                break;
        }
    }

    /// <summary>
    /// Searches every object, active or not, unlike GameObject.Find, so hidden objects can be
    /// shown; where names repeat, as with CamAngle, the first one made wins.
    /// </summary>
    static GameObject Named(string name) => Engine.objects.FirstOrDefault(o => o.name == name)
        ?? throw new ArgumentException($"no object {name} in the scene");

    static T[] Components<T>() => Engine.objects.SelectMany(o => o.GetComponents()).OfType<T>().ToArray();

    static bool On(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;

    static void ShowScreen()
    {
        Console.WriteLine($"scene {Application.loadedLevel} \"{Application.loadedLevelName}\", stage {PlayerPrefs.GetInt("SaveGame")}");
        foreach (Camera c in Components<Camera>().Where(On)) Console.WriteLine($"camera {c.name}");
        foreach (GUIText t in Components<GUIText>().Where(On)) Console.WriteLine($"text {t.name}: {t.text}");
        foreach (GUITexture t in Components<GUITexture>().Where(On)) Console.WriteLine($"texture {t.name}: {t.texture?.name}");
        foreach (string drawn in GUI.drawn) Console.WriteLine($"gui {drawn}");
        foreach (AudioSource a in Components<AudioSource>().Where(On).Where(a => a.isPlaying || a.lastOneShot != null))
            Console.WriteLine($"audio {a.name}: {(a.isPlaying ? a.clip?.name + " playing" : "")} {(a.lastOneShot != null ? "last one-shot " + a.lastOneShot.name : "")}");
        foreach (Animation a in Components<Animation>().Where(a => a.lastPlayed != null)) Console.WriteLine($"animation {a.name}: {a.lastPlayed}");
    }

    static void ShowObject(GameObject o)
    {
        Console.WriteLine($"{o.name}: active {o.activeInHierarchy}, tag {o.tag}, position {o.transform.position}, rotation {o.transform.rotation}, parent {o.transform.parent?.name ?? "none"}");
        foreach (Component c in o.GetComponents().Where(c => !(c is Transform)))
            Console.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => f.Name + "=" + Text(f.GetValue(c)))));
    }

    /// <summary>
    /// Strings are matched before IEnumerable because a string is itself a sequence of chars and
    /// would otherwise print as a list of letters; lists recurse, so nested lists print nested.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        string s => s,
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]",
        Particle p => $"energy {p.energy:0.0}",
        Material m => $"{m.name} {m.color}",
        _ => value.ToString(),
    };
}
