// Stand-in for the Unity engine, not Unity itself: the host side. It keeps the scene table in build
// order, loads a scene, runs one frame in Unity's order and hands in clicks, touches and keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;

        /// <summary>Name and builder of each scene; the index is Application.loadedLevel.</summary>
        public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();

        /// <summary>What the GUI drew in the last frame, in screen pixels, origin top left.</summary>
        public static readonly List<(string kind, string name, Rect rect)> Drawn = new List<(string, string, Rect)>();

        public static TextWriter Output = Console.Out, Log = Console.Error;
        public static bool HasQuit;
        public static IReadOnlyDictionary<string, int> Prefs => PlayerPrefs.values;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int loadedLevel;
        internal static object levelToLoad;
        internal static double time, realtime;
        internal static Vector2? click;
        internal static bool clickTaken;
        internal static Touch[] touches = new Touch[0];
        internal static KeyCode? keyDown;
        static Vector2 lastTouch;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>A new run: no saved preferences, normal time, not quit.</summary>
        public static void Reset()
        {
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            HasQuit = false;
        }

        /// <summary>Loads a scene by name or build index: the old scene's objects go and the new one is built.</summary>
        public static void Load(object level)
        {
            int index = level is int number ? number : Scenes.FindIndex(s => s.name == (string)level);
            foreach (var gameObject in objects.ToList())
                Object.Destroy(gameObject);
            levelToLoad = null;
            loadedLevel = index;
            Print("scene " + Scenes[index].name);
            Scenes[index].build();
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            realtime += FrameTime;
            var behaviours = GameObject.Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in behaviours.Where(b => Runs(b) && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(Runs))
                Call(behaviour, "Update");
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeSelf && !b.gameObject.destroyed))
                foreach (var routine in behaviour.routines.ToList())
                    if (time >= routine.resumeAt - 1e-6 && realtime >= routine.resumeAtRealtime - 1e-6 && behaviour.routines.Contains(routine) && !routine.Step())
                        behaviour.routines.Remove(routine);
            GUI.matrix = Matrix4x4.identity;
            Drawn.Clear();
            clickTaken = false;
            foreach (var behaviour in behaviours.Where(Runs))
                Call(behaviour, "OnGUI");
            if (click != null && !clickTaken)
                foreach (var behaviour in behaviours.Where(Runs))
                    Call(behaviour, "OnMouseUp");
            click = null;
            keyDown = null;
            touches = new Touch[0];
            if (levelToLoad != null)
                Load(levelToLoad);
        }

        /// <summary>A click at GUI pixels, origin top left, handled in one frame.</summary>
        public static void Click(float x, float y)
        {
            click = new Vector2(x, y);
            Frame();
        }

        /// <summary>One finger's touch at screen pixels, y up, lasting one frame.</summary>
        public static void TouchScreen(TouchPhase phase, float x, float y)
        {
            var position = new Vector2(x, y);
            var delta = phase == TouchPhase.Began ? Vector2.zero : position - lastTouch;
            touches = new[] { new Touch { phase = phase, position = position, deltaPosition = delta } };
            lastTouch = position;
            Frame();
        }

        public static void Key(KeyCode key)
        {
            keyDown = key;
            Frame();
        }

        public static void Wait(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / FrameTime) && !HasQuit; frame++)
                Frame();
        }

        internal static void Print(string line)
        {
            Output.WriteLine(line);
        }

        /// <summary>Calls a behaviour's message method, public or not, as Unity does; nothing when it has none.</summary>
        internal static object Call(object target, string methodName)
        {
            var key = (target.GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method?.Invoke(target, null);
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf && !behaviour.gameObject.destroyed;
        }
    }
}
