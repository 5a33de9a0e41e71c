// Stand-in for the Unity 4 engine (namespace UnityEngine), its scene side: objects, components and
// behaviours, played frame by frame. Plain: no physics, no drawing, no sound. Engine is the host's
// side: it plays one frame, holds mouse button 0 down for the next one, makes prefabs and loads a
// scene through the host's Loader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Gone { get { return destroyed; } }

        static bool Alive(Object o) { return (object)o != null && !o.Gone; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static Object Instantiate(Object original)
        {
            GameObject prefab = (GameObject)original;
            GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            copy.components.Clear();
            // Components here are shallow member copies and child objects are not copied, unlike
            // Unity, which clones the whole hierarchy.
            foreach (Component c in prefab.components) copy.components.Add(c.CopyFor(copy));
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object obj) { Engine.destroying.Add(obj); }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene) Engine.scene.Add(this);
        }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        // Calls the method of that name, public or not, on every component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no component has is ignored here, where Unity's SendMessage by default
            // logs an error.
            foreach (Component c in components.ToArray()) Engine.Send(c, methodName, value);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public Renderer renderer { get { return gameObject.renderer; } }

        internal override bool Gone { get { return destroyed || gameObject.destroyed; } }

        internal Component CopyFor(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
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
        internal bool started;

        // Runs at once to the first yield; Engine plays the rest.
        public void StartCoroutine(IEnumerator routine) { Engine.Step(new Routine { owner = this, steps = routine }); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.routines.Add(new Routine { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public string method;
        public float rate;
        public double at;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static double time;
        internal static bool mouseDown;
        internal static string nextLevel;
        static bool tapNext;

        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> Loader;

        public static GameObject[] Active() { return scene.Where(g => g.activeInHierarchy).ToArray(); }

        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public static void Tap() { tapNext = true; }

        public static void Load(string level)
        {
            foreach (GameObject g in scene) g.destroyed = true;
            scene.Clear();
            routines.Clear();
            destroying.Clear();
            Application.loadedLevelName = level;
            Loader(level);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            mouseDown = tapNext;
            tapNext = false;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (Runs(b)) Send(b, "Update", null);
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.Gone) routines.Remove(r);
                else if (r.at > time + 1e-6 || !r.owner.gameObject.activeInHierarchy) continue;
                else if (r.method == null) Step(r);
                else
                {
                    r.at += r.rate;
                    Send(r.owner, r.method, null);
                }
            }
            foreach (Object o in destroying)
            {
                o.destroyed = true;
                scene.Remove(o as GameObject);
            }
            destroying.Clear();
            if (nextLevel != null)
            {
                string level = nextLevel;
                nextLevel = null;
                Load(level);
            }
        }

        static bool Runs(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        static MonoBehaviour[] Behaviours()
        {
            return Active().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(Runs).ToArray();
        }

        internal static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            // A yield other than WaitForSeconds resumes at the current time. A coroutine started
            // in Start or Update that yields null therefore goes on in this same frame's routine
            // pass, while Unity waits for the next frame.
            r.at = time + (wait == null ? 0 : wait.seconds);
            if (!routines.Contains(r)) routines.Add(r);
        }

        internal static void Send(Component c, string methodName, object value)
        {
            MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
