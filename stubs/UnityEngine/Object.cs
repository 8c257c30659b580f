// Stand-in for the engine's object model (UnityEngine): objects, game objects, components, behaviours
// and messages. It is not the engine: only what the game's scripts call, plus what the host needs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal static bool Alive(Object o) => (object)o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) ? (object)a == b : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList())
            {
                for (System.Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
                c.gameObject.components.Add(c);
            }
            foreach (Component c in map.Values.OfType<Component>().ToList())
                c.Wake();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = c.CloneFor(go);
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Material m) return new Material { color = m.color };
            if (value is System.Array a)
            {
                var copy = (System.Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Takes only a game object: any other object fails the cast and throws, whereas Unity's
        /// Destroy also removes a single component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.ToDestroy.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? (target as Component).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to an
            // object made with new GameObject.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        /// <summary>[host] Adds a component as a scene's loading does: it wakes (Awake, then OnEnable if it is
        /// enabled) at the start of the next frame that Engine.Frames plays, once the host has set its fields.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake inside AddComponent itself on an active object, rather than at the
            // next frame.
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.ToWake.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() where T : Component => transform.GetComponentsInChildren<T>();

        public void SendMessage(string methodName) => Send(methodName, null, false);
        public void SendMessage(string methodName, object value) => Send(methodName, value, true);

        void Send(string methodName, object value, bool hasValue)
        {
            foreach (Component c in components.ToList())
            {
                MethodInfo m = Engine.Method(c.GetType(), methodName);
                // A message that no component defines does nothing here. Unity's SendMessage logs
                // an error unless told not to require a receiver.
                if (m != null)
                    Engine.Invoke(m, c, m.GetParameters().Length == 0 ? null : new[] { hasValue ? value : null });
            }
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => Alive(o) && o.name == name);

        internal bool IsKept => kept || (transform.parent != null && transform.parent.gameObject.IsKept);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found) return found;
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>(gameObject.components.OfType<T>());
            foreach (Transform child in transform.children)
                found.AddRange(child.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        internal virtual Component CloneFor(GameObject go)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = go;
            c.woken = false;
            return c;
        }

        internal void Call(string message)
        {
            MethodInfo m = Engine.Method(GetType(), message);
            if (m != null && m.GetParameters().Length == 0) Engine.Invoke(m, this, null);
        }

        internal bool woken;

        internal void Wake()
        {
            woken = true;
            Call("Awake");
            if (this is Behaviour b && b.enabled) Call("OnEnable");
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (woken && Alive(gameObject)) Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CloneFor(GameObject go)
        {
            var c = (MonoBehaviour)base.CloneFor(go);
            c.started = false;
            return c;
        }

        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine. As in Unity, the routine
        /// runs to its first yield at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Run(new Engine.Coroutine { Owner = this, Routine = routine });

        public static void print(object message) => Debug.Log(message);
    }

    public class HideInInspector : System.Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitUntil
    {
        internal readonly System.Func<bool> predicate;
        public WaitUntil(System.Func<bool> predicate) => this.predicate = predicate;
    }
}
