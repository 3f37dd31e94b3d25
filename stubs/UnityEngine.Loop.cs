// Stands in for Unity's player loop: scene loading, component wiring, messages, coroutines, Time, Input, destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal object wait;
        internal int frame;
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; } = 1 / 60f;
        public static float unscaledDeltaTime { get; internal set; } = 1 / 60f;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        /// <summary>
        /// Follows the simulated unscaled clock, unlike Unity, where this reads real time since
        /// startup.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }
    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    // The engine behind the stand-ins; the Player drives it with RunFrame.
    public static class PlayerLoop
    {
        public static event Action Tick;
        public static bool QuitRequested { get; internal set; }
        public static IReadOnlyList<GameObject> Roots => roots;
        public static void KeyDown(KeyCode key) => Input.next.Add(key);
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var m in live.ToList()) if (m.awake && !m.destroyed && m.isActiveAndEnabled) Send(m, message, args);
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static GameObject pending;
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>(), toStart = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Object o, float at)> doomed = new List<(Object, float)>();
        static readonly List<(string name, bool single)> scenes = new List<(string, bool)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static float fixedAcc;
        const BindingFlags All = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const int ListSize = 52;

        public static void RunFrame()
        {
            // Every frame advances the clocks by exactly 1/60 s, so after 60 frames at timeScale 1
            // Time.time is 1, unlike Unity, which measures real elapsed time between frames.
            Time.unscaledDeltaTime = 1 / 60f;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.unscaledTime += Time.unscaledDeltaTime;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            (Input.down, Input.next) = (Input.next, Input.down);
            Input.next.Clear();
            while (scenes.Count > 0) { var s = scenes[0]; scenes.RemoveAt(0); Load(s.name, s.single); }
            var ready = toStart.Where(m => !m.destroyed && m.awake && m.isActiveAndEnabled).ToList();
            foreach (var m in ready) m.started = true;
            toStart.RemoveAll(m => m.started || m.destroyed);
            foreach (var m in ready) if (!m.destroyed) Send(m, "Start");
            for (fixedAcc += Time.deltaTime; fixedAcc >= Time.fixedDeltaTime; fixedAcc -= Time.fixedDeltaTime) Each("FixedUpdate");
            Each("Update");
            foreach (var c in routines.ToList()) if (!c.done && c.frame != Time.frameCount) Step(c);
            routines.RemoveAll(c => c.done);
            try { Tick?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
            Each("LateUpdate");
            var due = doomed.Where(d => d.at <= Time.time).ToList();
            doomed.RemoveAll(d => d.at <= Time.time);
            foreach (var d in due) Kill(d.o);
            Input.down.Clear();
        }

        static void Each(string message)
        {
            foreach (var m in live.ToList()) if (Method(m.GetType(), message, 0) != null && m.started && !m.destroyed && m.isActiveAndEnabled) Send(m, message);
        }

        internal static MethodInfo Method(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var mi)) return mi;
            for (var t = type; mi == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                mi = t.GetMethods(All).FirstOrDefault(m => m.Name == name && (argc < 0 || m.GetParameters().Length == argc));
            return methods[(type, name, argc)] = mi;
        }

        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = Method(mb.GetType(), message, args.Length);
            if (m == null) return;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void LoadScene(string name, bool single) => scenes.Add((name, single));

        // Rule 1: the scene is a root named after it holding its controller, found by name.
        static void Load(string name, bool single)
        {
            if (single) foreach (var r in roots.ToList()) Kill(r);
            var t = FindType(name + "Controllers") ?? FindType(name);
            var go = new GameObject(name);
            if (t == null) Debug.LogError("Scene '" + name + "' couldn't be loaded: no controller");
            else Add(go, t);
        }

        static Type FindType(string n) => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(n))
            .FirstOrDefault(t => t != null && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);

        internal static Component Make(GameObject go, Type type)
        {
            pending = go;
            try { var c = (Component)Activator.CreateInstance(type, true); go.comps.Add(c); return c; }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { pending = null; }
        }

        static Component Find(GameObject go, Type t) => go.comps.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));

        internal static Component Get(GameObject go, Type t, bool create)
        {
            var c = Find(go, t);
            if (c == null && create && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) c = Add(go, t);
            return c;
        }

        // Rule 2: required components first, then serialized fields filled (CurRectTransform is the component's own), then Awake/OnEnable.
        internal static Component Add(GameObject go, Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return go.rt;
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true)) Get(go, r.m_Type0, true);
            var c = Make(go, t);
            if (c is MonoBehaviour mb) { live.Add(mb); toStart.Add(mb); }
            Fill(c);
            if (c is MonoBehaviour m && go.activeInHierarchy) Wake(m);
            return c;
        }

        static bool Own(Type t) => t.Assembly != typeof(PlayerLoop).Assembly && !t.Assembly.FullName.StartsWith("System");
        static bool IsObj(Type t) => typeof(Object).IsAssignableFrom(t);
        static Type Elem(Type t) => t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        static FieldInfo[] Fields(Type type)
        {
            if (fields.TryGetValue(type, out var fs)) return fs;
            var l = new List<FieldInfo>();
            for (var t = type; t != null && Own(t); t = t.BaseType)
                l.AddRange(t.GetFields(All).Where(f => !f.IsInitOnly && !f.IsLiteral && ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField)))
                    && !typeof(Delegate).IsAssignableFrom(f.FieldType) && (!f.FieldType.IsGenericType || Elem(f.FieldType) != null)));
            return fields[type] = l.ToArray();
        }

        static void Fill(Component c)
        {
            foreach (var f in Fields(c.GetType()))
            {
                var ft = f.FieldType;
                var v = f.GetValue(c);
                // A null serialized Object field is filled in here: the component's own transform
                // for CurRectTransform, or else a MonoBehaviour of that type found on this object
                // or an ancestor, a new child object, or a new instance. Unity instead leaves an
                // unassigned reference null.
                if (IsObj(ft)) { if (v == null) f.SetValue(c, f.Name == "CurRectTransform" ? c.transform : Create(c, ft, f.Name)); continue; }
                var et = Elem(ft);
                if (et == null || !IsObj(et) || (v != null && ((IList)v).Count > 0)) continue;
                var first = Create(c, et, f.Name + "[0]");
                if (first == null) continue;
                // An empty or null array or List of Objects is filled with ListSize (52) elements,
                // each made as for a single field and named like "field[3]"; Unity creates no
                // elements for such collections.
                IList l = ft.IsArray ? Array.CreateInstance(et, ListSize) : (IList)Activator.CreateInstance(ft);
                for (int i = 0; i < ListSize; i++)
                {
                    var e = i == 0 ? first : Create(c, et, f.Name + "[" + i + "]");
                    if (ft.IsArray) l[i] = e; else l.Add(e);
                }
                f.SetValue(c, l);
            }
        }

        static object Create(Component owner, Type t, string name)
        {
            if (t == typeof(GameObject)) return Child(owner, name);
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (typeof(MonoBehaviour).IsAssignableFrom(t) && Own(t))
                    for (var tr = owner.transform; tr != null; tr = tr.up)
                        if (Find(tr.gameObject, t) is Component a) return a;
                if (t.IsAbstract) return null;
                var g = Child(owner, name);
                try { return Get(g, t, true); }
                catch (Exception e) { Debug.LogException(e); return null; }
            }
            if (t.IsAbstract) return null;
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        static GameObject Child(Component owner, string name)
        {
            var g = new GameObject(name);
            g.rt.SetParent(owner.transform, false);
            return g;
        }

        static void Wake(MonoBehaviour m)
        {
            if (!m.awake) { m.awake = true; Send(m, "Awake"); }
            if (m.on && !m.destroyed && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
        }

        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (var k in g.rt.kids.ToList()) foreach (var x in Tree(k.gameObject)) yield return x;
        }

        static IEnumerable<GameObject> ActiveTree(GameObject g) =>
            new[] { g }.Concat(g.rt.kids.ToList().Where(k => k.gameObject.self).SelectMany(k => ActiveTree(k.gameObject)));

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now == was) return;
            foreach (var g in ActiveTree(go).ToList())
                foreach (var m in g.comps.OfType<MonoBehaviour>().ToList())
                    if (now) Wake(m);
                    else if (m.awake && m.on) Send(m, "OnDisable");
        }

        internal static IEnumerable<Object> Live() => roots.ToList().SelectMany(Tree).Where(g => g.activeInHierarchy)
            .SelectMany(g => g.comps.Where(c => !c.destroyed).Cast<Object>().Prepend(g));

        internal static Transform Path(Transform from, string path, bool create = true)
        {
            var t = from;
            foreach (var part in path.Split('/'))
            {
                IEnumerable<Transform> set = t is null ? roots.Select(g => g.rt) : t.kids;
                Transform n = set.FirstOrDefault(k => !k.destroyed && k.gameObject.name == part);
                if (n is null)
                {
                    if (!create) return null;
                    var g = new GameObject(part);
                    if (t != null) g.rt.SetParent(t, false);
                    n = g.rt;
                }
                t = n;
            }
            return t;
        }

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, routine = e };
            Step(c);
            if (!c.done) routines.Add(c);
            return c;
        }

        // yield null (or anything else) waits a frame; a WWW (a CustomYieldInstruction) until it is done.
        static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
            // Only a CustomYieldInstruction is polled across frames; any other yielded value, such
            // as a Coroutine or a wait object, resumes the next frame, unlike Unity, which waits
            // for it to finish.
            if (c.wait is CustomYieldInstruction y && y.keepWaiting) return;
            try { c.done = !c.routine.MoveNext(); }
            catch (Exception x) { Debug.LogException(x); c.done = true; return; }
            c.wait = c.done ? null : c.routine.Current;
        }

        internal static void Destroy(Object o, float t) { if (!(o is null)) doomed.Add((o, Time.time + t)); }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var all = Tree(g).ToList();
                if (g.activeInHierarchy)
                    foreach (var x in all.Where(x => x.activeInHierarchy))
                        foreach (var m in x.comps.OfType<MonoBehaviour>().ToList()) if (m.awake && m.on) Send(m, "OnDisable");
                foreach (var x in all)
                    foreach (var m in x.comps.OfType<MonoBehaviour>().ToList()) if (m.awake) Send(m, "OnDestroy");
                if (g.rt.up is null) roots.RemoveAll(r => ReferenceEquals(r, g)); else g.rt.up.kids.RemoveAll(k => ReferenceEquals(k, g.rt));
                foreach (var x in all) { x.destroyed = true; foreach (var c in x.comps) c.destroyed = true; }
            }
            else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour m && m.awake)
                {
                    if (m.on && m.gameObject.activeInHierarchy) Send(m, "OnDisable");
                    Send(m, "OnDestroy");
                }
                c.gameObject.comps.RemoveAll(x => ReferenceEquals(x, c));
                c.destroyed = true;
            }
            else o.destroyed = true;
            live.RemoveAll(m => m.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        // Rule 4: new instances (constructors run), serialized fields copied, inner references remapped.
        internal static Object Clone(Object o)
        {
            if (!(o is GameObject) && !(o is Component)) return o.Copy();
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var src = o as GameObject ?? ((Component)o).gameObject;
            var dst = CopyTree(src, null, map);
            foreach (var p in map) if (p.Key is Component s && !(s is Transform)) CopyFields(s, (Component)p.Value, map);
            dst.name = src.name + "(Clone)";
            ActiveChanged(dst, false);
            return (Object)map[o];
        }

        static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map)
        {
            var d = new GameObject(s.name) { self = s.self };
            map[s] = d;
            map[s.rt] = d.rt;
            if (parent != null) { roots.RemoveAll(r => ReferenceEquals(r, d)); d.rt.up = parent; parent.kids.Add(d.rt); }
            d.rt.localPosition = s.rt.localPosition;
            d.rt.localScale = s.rt.localScale;
            d.rt.localEulerAngles = s.rt.localEulerAngles;
            d.rt.sizeDelta = s.rt.sizeDelta;
            foreach (var c in s.comps.ToList())
            {
                if (c is Transform || c.destroyed) continue;
                try
                {
                    var n = Make(d, c.GetType());
                    map[c] = n;
                    if (n is MonoBehaviour mb) { live.Add(mb); toStart.Add(mb); }
                }
                catch (Exception e) { Debug.LogException(e); }
            }
            foreach (var k in s.rt.kids.ToList()) CopyTree(k.gameObject, d.rt, map);
            return d;
        }

        static void CopyFields(Component s, Component d, Dictionary<object, object> map)
        {
            if (s is Behaviour b) ((Behaviour)d).on = b.on;
            for (var t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in Own(t) ? Fields(t).Where(f => f.DeclaringType == t) : t.GetFields(All).Where(f => f.FieldType.IsValueType || f.FieldType == typeof(string) || IsObj(f.FieldType)))
                    if (!f.IsInitOnly) f.SetValue(d, Remap(f.GetValue(s), map));
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : v;
            var vt = v?.GetType();
            if (vt != null && vt.IsClass && Own(vt) && vt.IsDefined(typeof(SerializableAttribute)))
            {
                var d = Activator.CreateInstance(vt, true);
                foreach (var f in Fields(vt)) f.SetValue(d, Remap(f.GetValue(v), map));
                return d;
            }
            if (!(v is IList l) || v.GetType().IsArray == false && Elem(v.GetType()) == null) return v;
            var c = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType());
            for (int i = 0; i < l.Count; i++) if (c.IsFixedSize) c[i] = Remap(l[i], map); else c.Add(Remap(l[i], map));
            return c;
        }
    }
}
