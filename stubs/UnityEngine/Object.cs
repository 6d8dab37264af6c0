// Stand-in for Unity's object model (Object, GameObject, Component, Transform). It is not Unity:
// only what the game's scripts and the example host call, written plainly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        string objectName;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : IsNull(this) && o == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, so passing a component throws
            // InvalidCastException, whereas Unity copies the component's whole object and returns
            // the copied component.
            return (T)(Object)((GameObject)(Object)original).Clone();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            GameObject go = (GameObject)(Object)copy;
            // Unless a scene is being built, Awake and OnEnable have already run inside the copy,
            // before position and rotation are set, whereas in Unity they already see the given
            // position.
            go.transform.position = position;
            go.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, awake;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.Objects.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform)))
                AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            // While a scene is being built, Awake and OnEnable are held back until the builder
            // returns, whereas Unity calls Awake at once.
            if (activeInHierarchy && !Engine.Loading) Engine.Activate(this, c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>()
        {
            return activeInHierarchy ? Descendants(true).SelectMany(o => o.components).OfType<T>().FirstOrDefault() : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return activeInHierarchy ? Descendants(true).SelectMany(o => o.components).OfType<T>().ToArray() : new T[0];
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() != null) return t.gameObject.GetComponent<T>();
            return default(T);
        }

        internal IEnumerable<GameObject> Descendants(bool activeOnly)
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                if (!activeOnly || child.gameObject.activeSelf)
                    foreach (GameObject o in child.gameObject.Descendants(activeOnly)) yield return o;
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            List<GameObject> before = Descendants(false).Where(o => o.activeInHierarchy).ToList();
            active = value;
            if (Engine.Loading) return;
            if (value)
            {
                foreach (GameObject o in Descendants(false).Where(o => o.activeInHierarchy).ToList())
                    foreach (Component c in o.components.ToList()) Engine.Activate(o, c);
            }
            else
            {
                foreach (GameObject o in before) Engine.Deactivate(o);
            }
        }

        public static GameObject Find(string name)
        {
            // Here a name containing a slash is compared as a whole name, whereas Unity reads it
            // as a path through the hierarchy.
            return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Here a tag that was never defined gives null, whereas Unity throws.
            return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        internal GameObject Clone()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(null, map);
            // Every field is copied, including private and unserialized ones, and only fields
            // holding an Object from the copied tree are remapped. Unity copies only serialized
            // fields, deep-copies lists and arrays and remaps the references inside them, and
            // leaves all other fields at their initial values.
            foreach (Component c in copy.Descendants(false).SelectMany(o => o.components))
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
            if (!Engine.Loading)
                foreach (GameObject o in copy.Descendants(false).Where(o => o.activeInHierarchy).ToList())
                    foreach (Component c in o.components.ToList()) Engine.Activate(o, c);
            return copy;
        }

        GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = tag;
            copy.layer = layer;
            copy.active = active;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = parent == null ? transform.position : transform.localPosition;
            foreach (Component c in components.Skip(1))
            {
                Component cc = c.Copy();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (!gameObject.activeInHierarchy || Engine.Loading || !gameObject.awake) return;
                if (value) Engine.Activate(gameObject, this); else Engine.Send(this, "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        /// <summary>
        /// This stops a matching routine whichever behaviour started it, whereas Unity's
        /// StopCoroutine stops only routines running on this behaviour.
        /// </summary>
        public void StopCoroutine(System.Collections.IEnumerator routine) { Engine.StopCoroutine(routine); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public Transform root { get { return parent == null ? this : parent.root; } }
        internal Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            // The parent's rotation is not applied to the child's offset, whereas in Unity it is.
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 s = parent.lossyScale, d = value - parent.position;
                localPosition = new Vector3(s.x == 0 ? d.x : d.x / s.x, s.y == 0 ? d.y : d.y / s.y, s.z == 0 ? d.z : d.z / s.z);
            }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// This moves along world axes, whereas Unity's Translate moves along the object's own axes
        /// by default.
        /// </summary>
        public void Translate(Vector3 translation) { position = position + translation; }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
    }

    public class RectTransform : Transform { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
