// Stand-in for the Unity engine: objects, components, coroutines and the frame loop, as far as
// the game's scripts call them. Engine is the host's side: it runs the frames a player would see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            // Only this object's own components are copied. Unity clones the whole hierarchy, but
            // here children of the original get no copies.
            foreach (var c in original.components) copy.components.Add(c.CopyTo(copy));
            return copy;
        }

        /// <summary>
        /// The cast means passing a component throws InvalidCastException here, while Unity's
        /// Destroy removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value) foreach (var b in components.OfType<MonoBehaviour>()) b.Stop();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) Add((Component)Activator.CreateInstance(r.type));
            return (T)Add(new T());
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method on every script of this object, as a click or a button does.</summary>
        public void SendMessage(string methodName)
        {
            // A script with no matching method is skipped silently here, while Unity's SendMessage
            // reports a missing receiver by default.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();
        internal bool started, enabledSeen;

        internal override Component CopyTo(GameObject owner)
        {
            var c = (MonoBehaviour)base.CopyTo(owner);
            c.routines = new List<(IEnumerator, float)>();
            c.started = c.enabledSeen = false;
            return c;
        }

        public void StartCoroutine(IEnumerator routine) => Run(routine);

        public void StartCoroutine(string methodName) => Run((IEnumerator)Call(methodName));

        internal void Stop()
        {
            routines.Clear();
            enabledSeen = false;
        }

        // Runs the routine up to its next yield; a WaitForSeconds counts scaled time.
        internal void Run(IEnumerator routine)
        {
            routines.RemoveAll(r => r.routine == routine);
            try
            {
                if (routine.MoveNext())
                    routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
            catch (Exception e) { Engine.Report(e); }
        }

        internal object Call(string methodName)
        {
            try
            {
                return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
            }
            catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
            return null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed == key;
    }

    /// <summary>The host's side of the stand-in engine: build order, frames, input and a reset.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
        internal static KeyCode? pressed, next;
        public static string[] scenes = { };
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Presses the key for the next frame.</summary>
        public static void Press(KeyCode key) => next = key;

        /// <summary>One frame of dt seconds: OnEnable, Start, Update, coroutines, destroys, then a scene load.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            pressed = next;
            next = null;
            foreach (var o in objects.Where(o => !o.activeInHierarchy))
                foreach (var b in o.components.OfType<MonoBehaviour>()) b.Stop();
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // OnEnable for an object activated or added during a frame waits for the next Step
            // here, while Unity calls it at once. Awake is never called here.
            foreach (var b in live.Where(b => !b.enabledSeen)) if (Runs(b)) { b.enabledSeen = true; b.Call("OnEnable"); }
            foreach (var b in live.Where(b => !b.started)) if (Runs(b)) { b.started = true; b.Call("Start"); }
            foreach (var b in live) if (Runs(b)) b.Call("Update");
            // A routine started in this frame whose yield waits no time passes the at check and
            // runs again in the same frame here, while Unity resumes it on the next frame.
            foreach (var b in live)
                foreach (var (routine, at) in b.routines.ToList())
                    if (b.gameObject.activeInHierarchy && at <= Time.time && b.routines.Contains((routine, at))) b.Run(routine);
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            pressed = null;
            if (SceneManager.pending is Scene scene)
            {
                Empty();
                SceneManager.pending = null;
                SceneManager.active = scene;
                SceneManager.sceneLoaded?.Invoke(scene);
            }
        }

        static bool Runs(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            foreach (var child in objects.Where(c => c.transform.parent == o.transform).ToList()) Remove(child);
        }

        static void Empty()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            destroys.Clear();
        }

        internal static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        /// <summary>Empties the world and restores the engine's defaults, for a new start or a test.</summary>
        public static void Reset()
        {
            Empty();
            pressed = next = null;
            Time.timeScale = 1f;
            Time.time = 0f;
            PlayerPrefs.values.Clear();
            Screen.width = 1080;
            Screen.height = 1920;
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.fullScreen = false;
            SceneManager.pending = null;
            SceneManager.sceneLoaded = null;
            Advertisements.Advertisement.ready = true;
            Advertisements.Advertisement.Banner.shown = null;
        }
    }
}
