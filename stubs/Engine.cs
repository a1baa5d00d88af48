// Stand-in for the game engine's runtime (UnityEngine): time, input, screen, scene loading, saved
// preferences, and the frame loop that runs the scripts. The host (example/) names the scenes,
// feeds the input and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        /// <summary>
        /// This is a fixed step of 1/64 second that never changes, unlike Unity, where deltaTime is
        /// the measured length of the last frame.
        /// </summary>
        public static float deltaTime = Engine.frameTime;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
        public static bool showCursor = true;
    }

    public static class Input
    {
        public static Vector3 mousePosition = new Vector3(400, 300, 0);
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

        // The host presses a button before one frame and releases it before the next.
        public static void Press(string button) { held.Add(button); down.Add(button); }
        public static void Release(string button) { held.Remove(button); up.Add(button); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }

        public static bool GetButtonDown(string button) => down.Contains(button);
        public static bool GetButtonUp(string button) => up.Contains(button);
        /// <summary>
        /// Gives 1 while a button of that name is held and 0 otherwise, unlike Unity, whose axes
        /// are named in the input settings, run from -1 to 1 and are smoothed.
        /// </summary>
        public static float GetAxis(string axis) => held.Contains(axis) ? 1 : 0;
    }

    public static class Application
    {
        // The build's scenes in order; the host fills it.
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static int loadedLevel;
        public static string loadedLevelName;
        public static bool quitting;
        internal static int? pending;

        public static void LoadLevel(int index) => pending = index;

        public static void LoadLevel(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) Console.WriteLine($"Level '{name}' couldn't be loaded because it is not in the build");
            else pending = index;
        }

        /// <summary>
        /// Only raises the flag that the host loop checks; Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() => quitting = true;
    }

    public static class PlayerPrefs
    {
        // The setting that names the file; tests point it at their own.
        public static string file = Environment.GetEnvironmentVariable("PLAYER_PREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        /// <summary>
        /// Writes the whole file on every call, unlike Unity, which keeps changes in memory until
        /// Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Engine
    {
        public const float frameTime = 1f / 64;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Behaviour> Running() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
            .OfType<Behaviour>().Where(b => b.enabled && !b.destroyed).ToList();

        public static void LoadFirstScene()
        {
            Application.LoadLevel(0);
            Swap();
        }

        public static void Frame()
        {
            Time.time += frameTime;
            foreach (Behaviour b in Running()) Send(b, "Update");
            foreach (Behaviour b in Running()) Send(b, "LateUpdate");
            foreach (Coroutine c in coroutines.Where(c => c.resumeAt <= Time.time).ToList()) Step(c);
            // Trigger messages come after Update, LateUpdate and coroutines here; Unity sends them
            // in its physics step, before Update.
            Triggers();
            GUI.drawn.Clear();
            // OnGUI runs once per frame here; Unity calls it at least twice a frame, for layout
            // and for repaint.
            foreach (Behaviour b in Running()) { GUI.color = Color.white; Send(b, "OnGUI"); }
            GUI.click = null;
            Input.EndFrame();
            foreach (Object o in doomed) Remove(o);
            doomed.Clear();
            Swap();
        }

        static void Triggers()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().ToList();
            foreach (Collider body in colliders.Where(c => !c.isTrigger))
                foreach (Collider zone in colliders.Where(c => c.isTrigger && c.gameObject != body.gameObject))
                {
                    bool inside = zone.Overlaps(body);
                    bool before = touching.Contains((body, zone));
                    if (inside && !before) { touching.Add((body, zone)); SendAll(body.gameObject, "OnTriggerEnter", zone); }
                    else if (inside) SendAll(body.gameObject, "OnTriggerStay", zone);
                    else touching.Remove((body, zone));
                }
        }

        static void SendAll(GameObject target, string message, object argument)
        {
            foreach (Behaviour b in target.components.OfType<Behaviour>().Where(b => b.enabled).ToList()) Send(b, message, argument);
        }

        // Calls a script's message if it has one; Start comes first, once. A message that returns
        // IEnumerator runs as a coroutine. An exception is printed and the frame goes on.
        static void Send(Behaviour b, string message, params object[] arguments)
        {
            if (b.destroyed) return;
            if (!b.started) { b.started = true; Invoke(b, "Start"); }
            if (message != "Start") Invoke(b, message, arguments);
        }

        static void Invoke(Behaviour b, string message, params object[] arguments)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                arguments.Select(a => a.GetType()).ToArray(), null);
            try
            {
                object result = method?.Invoke(b, arguments);
                if (result is IEnumerator routine && b is MonoBehaviour mono) mono.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            try
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext()) return;
            }
            catch (Exception e) { Console.WriteLine(e); return; }
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time + frameTime / 2;
            coroutines.Add(c);
        }

        static void Remove(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            if (o is Component part && !(o is Transform)) { part.destroyed = true; go.components.Remove(part); return; }
            foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
            go.destroyed = true;
            go.components.ForEach(p => p.destroyed = true);
            go.transform.parent = null;
            objects.Remove(go);
        }

        // Swaps the scene's objects for the new scene's; their Start runs at once.
        static void Swap()
        {
            if (Application.pending is not int index) return;
            Application.pending = null;
            foreach (GameObject o in objects.ToList()) Remove(o);
            coroutines.Clear();
            touching.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = Application.scenes[index].name;
            Application.scenes[index].build();
            foreach (Behaviour b in Running()) Send(b, "Start");
        }
    }
}
