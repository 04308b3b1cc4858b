// Stand-in for the Unity engine, not Unity itself: objects, components and behaviours with only the
// members that the game calls. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// Only a GameObject is destroyed, and at once; any other object passed in is ignored,
        /// unlike Unity, which also destroys components and does so at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroyed = true;
                Engine.objects.Remove(gameObject);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Active().Where(o => o.tag == tag).ToArray();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return Engine.objects.Where(o => o.activeSelf).ToList();
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            // Calls the method on each component that has it and says nothing when none does,
            // unlike Unity, which logs an error by default.
            foreach (var component in gameObject.components.ToList())
                Engine.Call(component, methodName);
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
        internal readonly List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            Run(routine, null);
        }

        public void StartCoroutine(string methodName)
        {
            Run((IEnumerator)Engine.Call(this, methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(r => r.name == methodName);
        }

        public void Invoke(string methodName, float time)
        {
            Run(After(time, methodName), null);
        }

        IEnumerator After(float time, string methodName)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }

        void Run(IEnumerator body, string name)
        {
            var routine = new Routine { name = name, body = body };
            if (routine.Step())
                routines.Add(routine);
        }
    }

    /// <summary>A running coroutine: it goes on once the scaled clock reaches resumeAt and the unscaled one resumeAtRealtime.</summary>
    internal class Routine
    {
        internal string name;
        internal IEnumerator body;
        internal double resumeAt, resumeAtRealtime;

        internal bool Step()
        {
            if (!body.MoveNext())
                return false;
            resumeAt = Engine.time + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
            resumeAtRealtime = Engine.realtime + (body.Current is WaitForSecondsRealtime real ? real.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding a component never adds the one it requires, unlike Unity.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }
}
