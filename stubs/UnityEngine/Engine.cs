// Stand-in for the game engine's player loop, not the engine itself. The host registers a builder
// for each scene and drives the frames; Awake/OnEnable run when an object becomes active in a loaded
// scene, Start once before its next Update, and Invoke, delayed Destroy and coroutines run on
// scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scene builders by scene name: they create the objects as the scene files would.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<string> log = new List<string>();
        public static readonly List<string> errors = new List<string>();
        public static bool echo = true;
        public static bool quit;
        public static string sceneName;
        internal static string pendingScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static double time;

        class Call { public MonoBehaviour owner; public string method; public double at; public float repeat; public long seq; }
        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public long frame; }

        static readonly List<Call> _calls = new List<Call>();
        static readonly List<Routine> _routines = new List<Routine>();
        static readonly List<(Object obj, double at)> _destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        static bool _building;
        static long _seq, _frame;

        public static void print(string line)
        {
            log.Add(line);
            if (echo) Console.WriteLine(line);
        }

        static void error(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            errors.Add(e.ToString());
            print("error: " + e.GetType().Name + ": " + e.Message);
        }

        /// <summary>Loads a scene now (as a LoadScene followed by a frame).</summary>
        public static void load(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
            frame(0f);
        }

        /// <summary>Lets that much game time pass, frame by frame.</summary>
        public static void wait(double seconds, float step = 0.05f)
        {
            do {
                float dt = (float)Math.Min(step, seconds);
                frame(dt);
                seconds -= dt;
            } while (seconds > 1e-6);
        }

        public static void frame(float dt)
        {
            if (pendingScene != null) loadPending();
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            _frame++;
            for (bool any = true; any;) {
                any = false;
                foreach (var b in behaviours().Where(b => b.awoken && !b.started && live(b) && b.isActiveAndEnabled)) {
                    b.started = any = true;
                    send(b, "Start");
                }
            }
            foreach (var b in behaviours().Where(b => b.started)) {
                if (live(b) && b.isActiveAndEnabled) send(b, "Update");
            }
            runCalls();
            foreach (var r in _routines.ToArray()) {
                if (r.owner._destroyed) _routines.Remove(r);
                else if (r.frame < _frame && (!(r.wait is AsyncOperation op) || op.isDone)) step(r);
            }
            foreach (var d in _destroys.ToArray().Where(d => d.at <= time + 1e-6)) {
                _destroys.Remove(d);
                kill(d.obj);
            }
            Input.keys.Clear();
        }

        /// <summary>Destroys everything, kept objects too, and clears the saved values and clocks.</summary>
        public static void reset()
        {
            foreach (var g in objects.ToArray()) kill(g);
            _calls.Clear();
            _routines.Clear();
            _destroys.Clear();
            log.Clear();
            errors.Clear();
            PlayerPrefs.DeleteAll();
            pendingScene = sceneName = null;
            time = 0;
            quit = false;
            Time.timeScale = 1f;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Camera.screenAspect = 16f / 9f;
        }

        /// <summary>Takes a built object out of the scene: a prefab, whose messages never run.</summary>
        public static GameObject prefab(GameObject go)
        {
            objects.Remove(go);
            go.inScene = false;
            foreach (var t in go.transform.children) prefab(t.gameObject);
            return go;
        }

        public static IEnumerable<GameObject> all() { return objects.Where(g => !g._destroyed).ToArray(); }

        static IEnumerable<MonoBehaviour> behaviours()
        {
            return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        }

        static bool live(Component c)
        {
            if (c._destroyed || c.dying) return false;
            for (var t = c.transform; t != null; t = t._parent) {
                if (t.gameObject.dying) return false;
            }
            return true;
        }

        static void loadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objects.ToArray().Where(g => g.transform._parent is null && !g.keep)) kill(g);
            if (!scenes.TryGetValue(name, out var builder)) {
                print("error: no scene " + name);
                return;
            }
            sceneName = name;
            int first = objects.Count;
            _building = true;
            try { builder(); } finally { _building = false; }
            foreach (var g in objects.Skip(first).ToArray()) {
                if (g.transform._parent is null && g.active) activate(g);
            }
        }

        internal static void register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void added(Component c)
        {
            if (c is MonoBehaviour b && !_building && c.gameObject.inScene && c.gameObject.activeInHierarchy) wake(b);
        }

        internal static GameObject root(Object o)
        {
            var t = o is GameObject g ? g.transform : ((Component)o).transform;
            while (t._parent != null) t = t._parent;
            return t.gameObject;
        }

        static void wake(MonoBehaviour b)
        {
            if (b._destroyed) return;
            if (!b.awoken) {
                b.awoken = true;
                send(b, "Awake");
            }
            if (b.enabled && !b._destroyed) send(b, "OnEnable");
        }

        static void activate(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) wake(b);
            foreach (var t in g.transform.children.ToArray()) {
                if (t.gameObject.active) activate(t.gameObject);
            }
        }

        static void deactivate(GameObject g)
        {
            // Only the coroutines of the deactivated objects' behaviours stop here and no
            // OnDisable message is sent, whereas Unity sends OnDisable to each enabled behaviour
            // when its object leaves the active hierarchy.
            foreach (var b in g.components.OfType<MonoBehaviour>()) _routines.RemoveAll(r => ReferenceEquals(r.owner, b));
            foreach (var t in g.transform.children.ToArray()) {
                if (t.gameObject.active) deactivate(t.gameObject);
            }
        }

        internal static void setActive(GameObject g, bool value)
        {
            if (g.active == value) return;
            bool was = g.activeInHierarchy;
            g.active = value;
            if (!g.inScene || _building || g._destroyed) return;
            if (!was && g.activeInHierarchy) activate(g);
            else if (was && !g.activeInHierarchy) deactivate(g);
        }

        /// <summary>Calls a message by name, private ones too; false when the behaviour has none.</summary>
        public static bool send(MonoBehaviour b, string method)
        {
            var key = (b.GetType(), method);
            if (!_methods.TryGetValue(key, out var m)) {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                }
                _methods[key] = m;
            }
            if (m == null) return false;
            try {
                // The return value is dropped, so a message written as an iterator, such as an
                // IEnumerator Start, which Unity runs as a coroutine, never runs its body here.
                m.Invoke(b, null);
            } catch (Exception e) {
                error(e);
            }
            return true;
        }

        internal static void invoke(MonoBehaviour b, string method, float t, float repeat)
        {
            _calls.Add(new Call { owner = b, method = method, at = time + t, repeat = repeat, seq = _seq++ });
        }

        internal static void cancel(MonoBehaviour b, string method)
        {
            _calls.RemoveAll(c => ReferenceEquals(c.owner, b) && (method == null || c.method == method));
        }

        internal static bool isInvoking(MonoBehaviour b, string method)
        {
            return _calls.Any(c => ReferenceEquals(c.owner, b) && c.method == method);
        }

        static void runCalls()
        {
            while (true) {
                var due = _calls.Where(c => c.at <= time + 1e-6).OrderBy(c => c.at).ThenBy(c => c.seq).FirstOrDefault();
                if (due == null) return;
                if (due.repeat > 0 && !due.owner._destroyed) due.at += due.repeat;
                else _calls.Remove(due);
                if (!due.owner._destroyed) send(due.owner, due.method);
            }
        }

        internal static Coroutine startCoroutine(MonoBehaviour b, IEnumerator e)
        {
            var r = new Routine { owner = b };
            r.stack.Push(e);
            _routines.Add(r);
            step(r);
            return new Coroutine();
        }

        static void step(Routine r)
        {
            r.frame = _frame;
            while (r.stack.Count > 0) {
                var top = r.stack.Peek();
                bool more;
                try {
                    more = top.MoveNext();
                } catch (Exception e) {
                    error(e);
                    break;
                }
                if (!more) {
                    r.stack.Pop();
                } else if (top.Current is IEnumerator inner) {
                    r.stack.Push(inner);
                } else {
                    r.wait = top.Current;
                    return;
                }
            }
            _routines.Remove(r);
        }

        internal static void destroy(Object o, float t)
        {
            if (o is null || o._destroyed) return;
            if (t <= 0) o.dying = true;
            _destroys.Add((o, time + t));
        }

        /// <summary>
        /// The object goes at once, with no OnDisable or OnDestroy message, unlike Unity, which
        /// sends OnDestroy to each behaviour whose object has been active.
        /// </summary>
        static void kill(Object o)
        {
            if (o._destroyed) return;
            if (o is GameObject g) {
                foreach (var t in g.transform.children.ToArray()) kill(t.gameObject);
                foreach (var c in g.components) c._destroyed = true;
                g._destroyed = true;
                objects.Remove(g);
                g.transform._parent?.children.Remove(g.transform);
            } else if (o is Component c) {
                c._destroyed = true;
                c.gameObject.components.Remove(c);
            } else {
                o._destroyed = true;
            }
            _calls.RemoveAll(c => c.owner._destroyed);
            _routines.RemoveAll(r => r.owner._destroyed);
        }

        internal static T instantiate<T>(T original, Vector3? position) where T : Object
        {
            var source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = clone(source, map);
            copy.name = source.name + "(Clone)";
            // References inside the copied tree point at the copies, as the engine's Instantiate does.
            foreach (var c in map.Values.OfType<Component>()) {
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType) {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        var v = f.GetValue(c);
                        if (v is Object o && map.TryGetValue(o, out var r)) {
                            f.SetValue(c, r);
                        } else if (v is Object[] arr) {
                            var a = (Object[])arr.Clone();
                            for (int i = 0; i < a.Length; i++) {
                                if (a[i] is not null && map.TryGetValue(a[i], out var ri)) a[i] = ri;
                            }
                            f.SetValue(c, a);
                        }
                    }
                }
            }
            if (position.HasValue) copy.transform.position = position.Value;
            if (!_building && copy.active) activate(copy);
            return (T)map[original];
        }

        static GameObject clone(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { active = source.active };
            map[source] = go;
            foreach (var c in source.components) {
                var k = (Component)c.cloneRaw();
                k.dying = false;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                if (k is Transform t) {
                    t.children = new List<Transform>();
                    t._parent = null;
                    go.transform = t;
                }
                go.attach(k);
                map[c] = k;
            }
            foreach (var t in source.transform.children) clone(t.gameObject, map).transform.SetParent(go.transform);
            return go;
        }
    }
}
