// Stand-in for the Unity player loop, for a host program to drive: the build list, scene loads,
// frames, messages sent by name, Invoke, coroutines and Destroy. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly List<(MonoBehaviour b, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static readonly List<(MonoBehaviour b, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static Scene active;
        static int? pendingLoad;

        /// <summary>Adds a scene to the build list; its build index is its place in the list.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>The scene's objects, in order of creation.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();

        /// <summary>Takes a GameObject and its children out of the scene, to serve as a prefab.</summary>
        public static void Prefab(GameObject prefab)
        {
            foreach (Transform t in prefab.transform.Walk())
            {
                objects.Remove(t.gameObject);
            }
        }

        /// <summary>One frame: Start, FixedUpdate, Update, Invoke and coroutines, LateUpdate, then Destroy and a scene load.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                // A Start before may have switched this one off.
                if (Running(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            List<MonoBehaviour> live = Live().Where(b => b.started).ToList();
            if (Time.timeScale > 0)
            {
                Send(live, "FixedUpdate");
            }
            Send(live, "Update");
            foreach (var invoke in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.b.destroyed)
                {
                    Call(invoke.b, invoke.method);
                }
            }
            foreach (var routine in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(routine);
                if (!routine.b.destroyed && routine.b.gameObject.activeInHierarchy)
                {
                    Resume(routine.b, routine.routine);
                }
            }
            Send(Live().Where(b => b.started), "LateUpdate");
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (pendingLoad is int index)
            {
                pendingLoad = null;
                Load(index);
            }
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && Running(b)).ToList();

        static bool Running(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        static void Send(IEnumerable<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour b in behaviours.Where(Running))
            {
                Call(b, method);
            }
        }

        internal static void LoadScene(int index) => pendingLoad = index;

        internal static void LoadScene(string name) => pendingLoad = scenes.FindIndex(s => s.name == name);

        // Every object of the old scene goes; the new scene is built, then its active objects wake.
        static void Load(int index)
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects = new List<GameObject>();
            invokes.Clear();
            routines.Clear();
            doomed.Clear();
            active = new Scene(scenes[index].name, index);
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject g in objects.ToList())
            {
                Wake(g, false);
            }
        }

        internal static void Wake(GameObject g, bool children)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                Awake(b);
            }
            if (children)
            {
                foreach (Transform child in g.transform.children.ToList())
                {
                    Wake(child.gameObject, true);
                }
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        internal static void Destroy(Object obj, float t) => doomed.Add((obj, Time.time + t));

        static void Kill(Object obj)
        {
            if (obj is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                foreach (Transform t in g.transform.Walk().ToList())
                {
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                    objects.Remove(t.gameObject);
                }
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // Runs a coroutine up to its next yield; WaitForSeconds counts scaled time, anything else one frame.
        internal static void Resume(MonoBehaviour b, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((b, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
            }
        }

        /// <summary>Calls a method by name, public or not, passing the value where it takes one.</summary>
        internal static void Call(MonoBehaviour b, string name, object value = null)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                }
                methods[(b.GetType(), name)] = m;
            }
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
