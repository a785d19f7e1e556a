// Stand-in for Unity's engine core (UnityEngine.CoreModule): objects, components and their lifecycle,
// coroutines and the frame loop. Only what the project's scripts and the host's part call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, where destroying a component removes only that component, any Object
            // here queues its whole GameObject for removal at the end of the frame.
            Engine.toDestroy.Add(obj as GameObject ?? ((Component)obj).gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        // Copies the object, its children and their components; references inside the copy point into the copy.
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Clone(original as GameObject, map, null);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is UnityEvent e) f.SetValue(c, e.Copy(map));
                        else if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
                    }
            Engine.Awake(copy);
            return (T)(Object)copy;
        }

        static GameObject Clone(GameObject src, Dictionary<object, object> map, Transform parent)
        {
            // The copy keeps the source's name, whereas Unity's Instantiate appends "(Clone)", so
            // a later name lookup here can match either object.
            var copy = new GameObject(src.name) { tag = src.tag, active = src.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = src.transform.localPosition;
            copy.transform.localRotation = src.transform.localRotation;
            map[src] = copy;
            map[src.transform] = copy.transform;
            foreach (Component c in src.components.Skip(1))
            {
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform)
                Clone(child.gameObject, map, copy.transform);
            return copy;
        }

        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Awake(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            c.Added();
            if (activeInHierarchy) Engine.Awake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// Inactive children are searched too, while Unity's parameterless GetComponentsInChildren
        /// skips inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = components.OfType<T>().ToList();
            foreach (Transform child in transform) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        /// <summary>
        /// Matches the name only, whereas Unity also accepts a slash-separated hierarchy path here.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        internal virtual void Added() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (routine.MoveNext()) Engine.routines.Add(co);
            return co;
        }

        internal void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            // Only methods returning void bind to Action. A Start declared as IEnumerator, which
            // Unity runs as a coroutine, throws here instead.
            if (m != null) ((Action)Delegate.CreateDelegate(typeof(Action), this, m))();
        }
    }

    // Stand-in for Unity's player loop: the host's part calls Frame() where Unity would run a frame.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static string sceneToLoad;

        internal static void Awake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
            {
                mb.awoken = true;
                mb.Call("Awake");
            }
            foreach (Transform child in go.transform) Awake(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList();

        public static void Frame()
        {
            List<Coroutine> waiting = routines.ToList();
            foreach (MonoBehaviour mb in Running().Where(m => !m.started))
            {
                mb.started = true;
                mb.Call("Start");
            }
            foreach (MonoBehaviour mb in Running().Where(m => m.started)) mb.Call("Update");
            foreach (Coroutine co in waiting)
            {
                if (!co.owner.gameObject.activeInHierarchy || !objects.Contains(co.owner.gameObject)) routines.Remove(co);
                else if (!(co.routine.Current is AsyncOperation op) || op.isDone)
                    if (!co.routine.MoveNext()) routines.Remove(co);
            }
            foreach (GameObject go in toDestroy.ToList()) Remove(go);
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(go);
                SceneManager.activeScene = scene;
                SceneManager.sceneBuilder?.Invoke(scene);
            }
        }

        // Runs frames until done() holds (web requests finish on their own threads), at most maxFrames.
        public static bool RunUntil(Func<bool> done, int maxFrames = 1000)
        {
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                Frame();
                Thread.Sleep(5);
            }
            return done();
        }

        // Empties the world, as a new start of the player.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            toDestroy.Clear();
            sceneToLoad = null;
            SceneManager.activeScene = "";
        }

        static void Remove(GameObject go)
        {
            go.transform.parent = null;
            foreach (Transform child in go.transform) Remove(child.gameObject);
            objects.Remove(go);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step here, while Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
