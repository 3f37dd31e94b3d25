// Stands in for Unity's object model: Object, GameObject, Component, Transform/RectTransform, MonoBehaviour, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }
        public static bool operator ==(Object x, Object y)
        {
            bool xn = x is null || x.destroyed, yn = y is null || y.destroyed;
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal Object Copy() => (Object)MemberwiseClone();
        public static void Destroy(Object obj) => PlayerLoop.Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => PlayerLoop.Destroy(obj, t);
        public static T Instantiate<T>(T original) where T : Object => (T)PlayerLoop.Clone(original);
        public static T[] FindObjectsOfType<T>() where T : Object => PlayerLoop.Live().OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool self = true, asset;
        internal readonly RectTransform rt;
        public Transform transform => rt;
        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            // Every GameObject gets a RectTransform, unlike Unity, where a plain GameObject has a
            // Transform that is not a RectTransform.
            rt = (RectTransform)PlayerLoop.Make(this, typeof(RectTransform));
            if (!asset) PlayerLoop.roots.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (rt.up is null ? !asset : rt.up.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (value == self) return;
            bool was = activeInHierarchy;
            self = value;
            PlayerLoop.ActiveChanged(this, was);
        }
        /// <summary>
        /// Passes create true, so a missing concrete component is added and returned, unlike Unity,
        /// where GetComponent returns null when the component is absent.
        /// </summary>
        public T GetComponent<T>() => (T)(object)PlayerLoop.Get(this, typeof(T), true);
        public T[] GetComponents<T>() => comps.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            PlayerLoop.Tree(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        public T AddComponent<T>() where T : Component => (T)PlayerLoop.Add(this, typeof(T));
        public Component AddComponent(Type componentType) => PlayerLoop.Add(this, componentType);
        /// <summary>
        /// A name or slash path with no match makes new GameObjects for the missing parts, unlike
        /// Unity, where Find returns null; inactive objects also match here, while Unity's Find
        /// skips them.
        /// </summary>
        public static GameObject Find(string name) => PlayerLoop.Path(null, name, true)?.gameObject;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; }
        public Component() { gameObject = PlayerLoop.pending; PlayerLoop.pending = null; }
        public override string name { get => gameObject?.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        /// <summary>
        /// Read-only in this stub, unlike Unity, where enabled can also be set to switch the
        /// behaviour on or off.
        /// </summary>
        public bool enabled => on;
        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = PlayerLoop.Method(GetType(), methodName, -1);
            return PlayerLoop.StartRoutine(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
        }
    }

    // World position ignores rotation (nothing is drawn): parents' offsets and scales only.
    public class Transform : Component, IEnumerable
    {
        internal Transform up;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }
        public Vector3 lossyScale => up is null ? localScale : Vector3.Scale(up.lossyScale, localScale);
        public Vector3 position
        {
            get => up is null ? localPosition : up.position + Vector3.Scale(up.lossyScale, localPosition);
            set
            {
                if (up is null) { localPosition = value; return; }
                Vector3 s = up.lossyScale, d = value - up.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Transform parent => up;
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        /// <summary>
        /// Missing path parts are made as new children, so a Transform comes back even with no
        /// match, unlike Unity, where Transform.Find returns null.
        /// </summary>
        public Transform Find(string n) => PlayerLoop.Path(this, n, true);
        public Transform FindChild(string n) => Find(n);
        public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, up)) return;
            Vector3 p = position, s = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (up is null) PlayerLoop.roots.Remove(gameObject); else up.kids.Remove(this);
            up = parent;
            if (up is null) PlayerLoop.roots.Add(gameObject); else up.kids.Add(this);
            if (worldPositionStays)
            {
                Vector3 ps = up is null ? Vector3.one : up.lossyScale;
                localScale = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
                position = p;
            }
            PlayerLoop.ActiveChanged(gameObject, was);
        }
        IList Siblings => up is null ? (IList)PlayerLoop.roots : up.kids;
        object Me => up is null ? gameObject : this;
        public void SetSiblingIndex(int index) { var l = Siblings; l.Remove(Me); l.Insert(Math.Min(Math.Max(index, 0), l.Count), Me); }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float deg = 180 / Mathf.PI;
            localEulerAngles = new Vector3(-(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg, (float)Math.Atan2(d.x, d.z) * deg, 0);
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 k = axis.normalized, v = position - point;
            float a = angle * Mathf.PI / 180, c = Mathf.Cos(a), s = Mathf.Sin(a);
            position = point + v * c + Vector3.Cross(k, v) * s + k * (Vector3.Dot(k, v) * (1 - c));
            localEulerAngles += k * angle;
        }
    }

    // Anchors sit at the parent's centre: anchoredPosition is the local x/y.
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class UnityException : Exception { }
}
