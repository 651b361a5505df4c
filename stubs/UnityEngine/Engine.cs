// A plain stand-in for the Unity engine (no rendering, no physics simulation): the host's side, which runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour target;
            public Object doomed;
            public string method;
            public double at;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>(), destroys = new List<Pending>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static double time;
        static int frame;
        static bool inFrame;
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        const double Epsilon = 1e-5;

        public static void Frame()
        {
            inFrame = true;
            frame++;
            time += Time.deltaTime;
            Input.NextFrame();
            var list = new List<MonoBehaviour>(Live<MonoBehaviour>());
            foreach (MonoBehaviour b in list)
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in list)
                    if (Runs(b) && b.started)
                        Call(b, message);
            foreach (Pending p in invokes.ToArray())
            {
                if (!p.target)
                    invokes.Remove(p);
                else if (p.at <= time + Epsilon)
                {
                    if (p.rate < 0f)
                        invokes.Remove(p);
                    else
                        p.at += p.rate;
                    Call(p.target, p.method);
                }
            }
            // Coroutines waiting on a frame resume here, after LateUpdate; in Unity they resume
            // after Update and before LateUpdate.
            foreach (Coroutine c in routines.ToArray())
            {
                if (!c.owner)
                    routines.Remove(c);
                else if (c.frame < frame && c.at <= time + Epsilon && routines.Contains(c))
                    Step(c);
            }
            inFrame = false;
            foreach (Pending p in destroys.ToArray())
                if (p.at <= time + Epsilon)
                {
                    destroys.Remove(p);
                    Kill(p.doomed);
                }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 60f - Epsilon); i > 0; i--)
                Frame();
        }

        public static void Reset()
        {
            // Unloading the scene disables what is live, as Unity does.
            foreach (GameObject g in objects.ToArray())
                if (g.Live && g.transform.parent == null)
                    g.Deactivate();
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                    c.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            routines.Clear();
            resources.Clear();
            PlayerPrefs.DeleteAll();
            time = 0;
            frame = 0;
            Time.timeScale = 1f;
            Input.Reset();
            Screen.width = 1280;
            Screen.height = 720;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevelName = "";
            RenderSettings.skybox = null;
            RenderSettings.fog = false;
            RenderSettings.ambientSkyColor = default(Color);
        }

        public static void MouseDown(Vector3 position) { Input.next = position; Input.nextDown = true; }

        public static void MouseMove(Vector3 position) { Input.next = position; }

        public static void MouseUp(Vector3 position) { Input.next = position; Input.nextUp = true; }

        public static void KeyDown(KeyCode key) { Input.nextKeys.Add(key); }

        // A GameObject given here leaves the scene and becomes a prefab.
        public static void AddResource(string path, Object asset)
        {
            resources[path] = asset;
            if (asset is GameObject g)
            {
                bool was = g.Live;
                g.asset = true;
                g.Shift(was);
            }
        }

        internal static IEnumerable<T> Live<T>() where T : Component
        {
            foreach (GameObject g in objects.ToArray())
                if (g.Live)
                    foreach (Component c in g.components.ToArray())
                        if (c is T found && !c.destroyed)
                            yield return found;
        }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.Live; }

        internal static void Call(Component c, string name) { Call(c, name, null, false); }

        // Finds the message by name, private ones too, with or without its one parameter.
        internal static void Call(Component c, string name, object arg, bool withArg)
        {
            var key = (c.GetType(), name, withArg);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                MethodInfo zero = null, one = null;
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name)
                        {
                            int n = mi.GetParameters().Length;
                            if (n == 0 && zero == null)
                                zero = mi;
                            else if (n == 1 && one == null)
                                one = mi;
                        }
                methods[key] = m = withArg ? one ?? zero : zero ?? one;
            }
            if (m == null)
                return;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine && c is MonoBehaviour mb)
                    mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Application.Report(e.InnerException, LogType.Exception);
            }
        }

        internal static void Step(Coroutine c)
        {
            c.frame = frame;
            while (c.stack.Count > 0)
            {
                IEnumerator e = c.stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    Application.Report(ex, LogType.Exception);
                    break;
                }
                if (!more)
                    c.stack.Pop();
                else if (e.Current is IEnumerator nested)
                    c.stack.Push(nested);
                else
                {
                    // Any other yielded value, a Coroutine included, waits only until the next
                    // frame here; in Unity, yielding a Coroutine waits until that coroutine has
                    // finished.
                    if (e.Current is WaitForSeconds w)
                        c.at = time + w.seconds;
                    return;
                }
            }
            routines.Remove(c);
        }

        internal static void Destroy(Object obj, float t)
        {
            // Outside a frame, a Destroy with no delay takes effect at once here; Unity always
            // defers destruction until after the current update loop.
            if (!inFrame && t <= 0f)
                Kill(obj);
            else
                destroys.Add(new Pending { doomed = obj, at = time + t });
        }

        static void Kill(Object obj)
        {
            if (!obj)
                return;
            if (obj is GameObject g)
            {
                if (g.Live)
                    g.Deactivate();
                Bury(g);
                g.transform.parentT?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.on && c.awoken && c.gameObject.Live)
                    Call(c, "OnDisable");
                KillComponent(c, true);
            }
            obj.destroyed = true;
        }

        static void Bury(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                KillComponent(c, false);
            foreach (Transform child in g.transform.children.ToArray())
                Bury(child.gameObject);
            objects.Remove(g);
            g.destroyed = true;
        }

        static void KillComponent(Component c, bool detach)
        {
            if (c.awoken)
                Call(c, "OnDestroy");
            c.destroyed = true;
            if (detach)
                c.gameObject.components.Remove(c);
        }

        // What Unity's serializer gives a new component: no null strings, arrays, lists or serializable objects.
        internal static void FillDefaults(object o, int depth)
        {
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
                    continue;
                Type t = f.FieldType;
                object v = f.GetValue(o);
                if (v == null)
                {
                    if (t == typeof(string))
                        v = "";
                    else if (t.IsArray)
                        v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                        v = Activator.CreateInstance(t);
                    else if (IsSerializableClass(t) && depth < 7)
                        FillDefaults(v = Activator.CreateInstance(t), depth + 1);
                    f.SetValue(o, v);
                }
                else if (v is Array a && IsSerializableClass(t.GetElementType()) && depth < 7)
                    for (int i = 0; i < a.Length; i++)
                        if (a.GetValue(i) == null)
                        {
                            object item = Activator.CreateInstance(t.GetElementType());
                            FillDefaults(item, depth + 1);
                            a.SetValue(item, i);
                        }
            }
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && t != typeof(string) && !t.IsArray
                && !typeof(Object).IsAssignableFrom(t) && !t.FullName.StartsWith("System.") && t.GetConstructor(Type.EmptyTypes) != null;
        }
    }
}
