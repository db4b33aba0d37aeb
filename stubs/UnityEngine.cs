// Stand-in for the Unity engine (not the engine itself): objects, components, transforms and the
// frame loop that runs the game's scripts as Unity runs them. Only the members that src/, play/ or
// another stand-in calls are here; Engine is the stand-in's own API for the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None, HideAndDontSave }

    public class Object
    {
        string objectName;
        internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object, like a missing one, counts as false and equals null.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                Engine.Destroy(g);
            }
            else if (o != null)
            {
                o.destroyed = true;
            }
        }

        public static void DestroyImmediate(Object o) => Destroy(o);

        // There is one scene and no scene loading, so every object already survives.
        public static void DontDestroyOnLoad(Object o) { }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            if (!value && activeInHierarchy)
            {
                Engine.Deactivate(this);
            }
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the named message on every script of this object, as Unity's SendMessage does.
        public void SendMessage(string methodName)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(b, methodName);
            }
        }

        /// <summary>Active objects only, as Unity's Find.</summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the coroutine to its first yield at once; the loop resumes it.
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, body = routine });

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, at = Engine.now + time });

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(p => p.owner == this && p.method == methodName);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // The parent's rotation and scale are not applied: a child sits at its parent's position
        // plus its local position.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Unity's Euler order: yaw about y, then pitch about x; roll about z leaves forward as it is.
        public Vector3 forward
        {
            get
            {
                double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Cos(x) * Math.Sin(y)), (float)-Math.Sin(x), (float)(Math.Cos(x) * Math.Cos(y)));
            }
            set
            {
                float length = value.magnitude;
                eulerAngles = new Vector3((float)(Math.Asin(-value.y / length) * 180 / Math.PI), (float)(Math.Atan2(value.x, value.z) * 180 / Math.PI), 0);
            }
        }

        /// <summary>A child by name, active or not.</summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The stand-in's player loop, driven by the host: one Frame call is one frame of 1/60 s.
    /// </summary>
    public static class Engine
    {
        internal sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public long frame; }
        internal sealed class Pending { public MonoBehaviour owner; public string method; public double at; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        static long frame;

        /// <summary>Every object of the scene, active or not.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Empties the scene and resets time, for the next scene to be built.</summary>
        public static void Reset()
        {
            objects.ForEach(MarkDestroyed);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            now = 0;
            frame = 0;
            Time.timeScale = 1;
            Input.mousePosition = default;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.unscaledDeltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            now += Time.deltaTime;
            Input.NextFrame();
            var live = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var b in live.Where(b => b.enabled && !b.started))
            {
                if (!b.gameObject.activeInHierarchy)
                {
                    continue;
                }
                b.started = true;
                if (Call(b, "Start") is IEnumerator e)
                {
                    b.StartCoroutine(e);
                }
            }
            Message(live, "Update");
            foreach (var p in Live().SelectMany(g => g.components.OfType<ParticleSystem>()).ToList())
            {
                p.Simulate(Time.deltaTime);
            }
            Message(live, "LateUpdate");

            // A coroutine started or resumed in this frame waits at least for the next one; the
            // order of resumption is the order in which they last yielded.
            var waiting = routines;
            routines = new List<Routine>();
            foreach (var r in waiting.Where(r => r.owner && r.owner.gameObject.activeInHierarchy))
            {
                if (r.frame < frame && now + 1e-6 >= r.until)
                {
                    Step(r);
                }
                else
                {
                    routines.Add(r);
                }
            }
            foreach (var p in invokes.Where(p => p.at <= now + 1e-6).ToList())
            {
                invokes.Remove(p);
                Call(p.owner, p.method);
            }
        }

        static void Message(List<MonoBehaviour> live, string message)
        {
            foreach (var b in live.Where(b => b.enabled && b.started && b && b.gameObject.activeInHierarchy))
            {
                Call(b, message);
            }
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        static IEnumerable<GameObject> ActiveTree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => ActiveTree(c.gameObject)));

        internal static void Deactivate(GameObject g)
        {
            foreach (var o in ActiveTree(g).ToList())
            {
                routines.RemoveAll(r => r.owner.gameObject == o);
                foreach (var c in o.components.ToList())
                {
                    if (c is MonoBehaviour b && b.awoken)
                    {
                        Call(b, "OnDisable");
                    }
                    (c as ParticleSystem)?.Clear();
                }
            }
        }

        internal static void Destroy(GameObject g)
        {
            if (g.activeInHierarchy)
            {
                Deactivate(g);
            }
            foreach (var c in g.transform.children.ToList())
            {
                Destroy(c.gameObject);
            }
            g.transform.parent = null;
            MarkDestroyed(g);
            objects.Remove(g);
        }

        /// <summary>The object and its components count as false from now on.</summary>
        static void MarkDestroyed(GameObject g)
        {
            g.components.ForEach(c => c.destroyed = true);
            g.destroyed = true;
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            r.until = r.body.Current is WaitForSeconds w ? now + w.seconds : now;
            r.frame = frame;
            routines.Add(r);
        }

        /// <summary>
        /// Calls a message by name, private or public, declared on the script or a base of it. An
        /// exception is printed as the console prints it, and the game goes on.
        /// </summary>
        internal static object Call(MonoBehaviour b, string name)
        {
            var type = b.GetType();
            if (!messages.TryGetValue((type, name), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                messages[(type, name)] = method;
            }
            try
            {
                return method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        public static void LogException(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }
}
