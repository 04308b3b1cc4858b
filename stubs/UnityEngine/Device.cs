// Stand-in for the Unity engine, not Unity itself: the device side that the game calls (application,
// screen, time, input, saved preferences, sound). What a device would show or play is one line of
// Engine.Output instead.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Always LinuxPlayer here, whatever the machine, unlike Unity, which reports the platform
        /// it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int loadedLevel => Engine.loadedLevel;

        public static void LoadLevel(string name)
        {
            Engine.levelToLoad = name;
        }

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        public static void OpenURL(string url)
        {
            Engine.Print("url " + url);
        }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.HasQuit = true;
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768 and writable, unlike Unity, where these are read-only and give the
        /// device's size.
        /// </summary>
        public static int width = 1024, height = 768;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    public static class Input
    {
        public static Touch[] touches => Engine.touches;
        public static int touchCount => Engine.touches.Length;

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Ended }

    /// <summary>Screen pixels with y up from the bottom.</summary>
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for the run, unlike Unity, which saves preferences to disk.
        /// </summary>
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
        }

        public static void StartActivityIndicator()
        {
            Engine.Print("activity indicator");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log.WriteLine(message);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("play " + clip.name);
        }

        public void Play()
        {
            Engine.Print("play " + clip.name);
        }

        public void Stop()
        {
            Engine.Print("stop " + name);
        }
    }
}
