// Stand-in for the game engine (UnityEngine), not the engine itself: objects, components and
// behaviours with the rules the scripts rely on. Engine.cs runs the frames that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool _destroyed, dying;

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a._destroyed, bNull = b is null || b._destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object u ? this == u : o is null && this == null; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
        internal Object cloneRaw() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj, float t = 0f) { Engine.destroy(obj, t); }
        public static void DontDestroyOnLoad(Object obj) { Engine.root(obj).keep = true; }
        public static T Instantiate<T>(T original) where T : Object { return Engine.instantiate(original, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored here, while the engine applies it to the copy.
            return Engine.instantiate(original, position);
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return Engine.objects.ToArray().Where(g => !g._destroyed && (includeInactive || g.activeInHierarchy))
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene, keep;
        public Transform transform { get; internal set; }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform) {
                transform = new Transform();
                attach(transform);
            }
            Engine.register(this);
        }

        public GameObject(string name = "GameObject", params Type[] components) : this(name, false)
        {
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            attach(transform);
            foreach (var t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        internal void attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value) { Engine.setActive(this, value); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            attach(c);
            Engine.added(c);
            return c;
        }

        /// <summary>Calls the method of that name on each behaviour of this object, as the engine's messages do.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) Engine.send(b, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: in the engine position is in world space and children move with their
        /// parent, but here setting a parent's position leaves its children's positions unchanged.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();
        internal Transform _parent;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public void SetParent(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invoke(this, methodName, time, repeatRate);
        }
        public void CancelInvoke() { Engine.cancel(this, null); }
        public void CancelInvoke(string methodName) { Engine.cancel(this, methodName); }
        public bool IsInvoking(string methodName) { return Engine.isInvoking(this, methodName); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }
    }

    public class Coroutine
    {
        internal Coroutine() { }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
