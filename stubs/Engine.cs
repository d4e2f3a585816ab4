// Stand-in for the Unity engine's own part, which the host (example/ or a test) drives: the scene,
// the frame loop, activation, deferred destroys, coroutines, invokes, the physics and UI events
// the host sends, and a reset between tests. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long and runs FixedUpdate exactly once, unlike Unity,
        /// where frame length varies and FixedUpdate can run zero or several times in one frame.
        /// </summary>
        public const float frameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wake;
            public int frame;
            public bool endOfFrame;
        }

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float next, rate;
        }

        internal static GameObject[] Live() { return objects.ToArray(); }

        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));
        }

        // Builds a scene as a scene load does: nothing wakes until the whole scene stands.
        public static void LoadScene(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var g in Live().Where(g => g.transform.parent == null && g.activeInHierarchy)) Wake(g);
        }

        internal static void Wake(GameObject g)
        {
            if (loading) return;
            foreach (var o in Tree(g).Where(o => o.activeInHierarchy).ToArray())
            {
                foreach (var c in o.components.ToArray()) Wake(c);
            }
        }

        internal static void Wake(Component c)
        {
            if (loading || !(c is Behaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.enabled) Call(b, "OnEnable", null);
        }

        // Calls a script's method by name, as Unity calls its messages; missing methods are skipped.
        internal static object Call(Behaviour b, string name, object arg)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                }
                methods[key] = m;
            }
            if (m == null) return null;
            var args = m.GetParameters().Length == 0 ? null : new[] { arg };
            return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void CallAll(string name, Func<Behaviour, bool> which)
        {
            foreach (var b in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToArray())
            {
                if (!b.destroyed && b.isActiveAndEnabled && which(b)) Call(b, name, null);
            }
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                Time.frameCount++;
                Time.unscaledDeltaTime = frameTime;
                Time.deltaTime = frameTime * Time.timeScale;
                Time.time += Time.deltaTime;
                // Start runs once, before the script's first update.
                CallAll("Start", b => !b.started && (b.started = true));
                CallAll("FixedUpdate", b => b.started);
                foreach (var body in Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null)) body.Move();
                CallAll("Update", b => b.started);
                foreach (var r in routines.ToArray().Where(r => !r.endOfFrame && r.frame < Time.frameCount && Time.time >= r.wake)) Step(r);
                foreach (var v in invokes.ToArray().Where(v => Time.time >= v.next))
                {
                    Call(v.owner, v.method, null);
                    v.next += v.rate;
                }
                CallAll("LateUpdate", b => b.started);
                foreach (var r in routines.ToArray().Where(r => r.endOfFrame)) Step(r);
                foreach (var o in destroyQueue.ToArray()) Remove(o);
                destroyQueue.Clear();
                invokes.RemoveAll(v => v.owner == null);
            }
        }

        // Advances a coroutine to its next yield; it ends with its object's destroy or deactivation.
        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.owner == null || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) return;
            r.frame = Time.frameCount;
            // Only WaitForEndOfFrame and WaitForSeconds are read here; any other yielded value,
            // including a nested IEnumerator or another coroutine, just waits one frame, unlike
            // Unity, which runs a nested routine to its end first.
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
            r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            routines.Add(r);
        }

        /// <summary>
        /// OnDisable and OnDestroy are never called here, unlike Unity, which sends both to the
        /// scripts of a destroyed object.
        /// </summary>
        internal static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var x in Tree(g).ToArray())
                {
                    x.destroyed = true;
                    x.components.ForEach(c => c.destroyed = true);
                    objects.Remove(x);
                }
                if ((object)g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
            }
            else if (o is Component c && !(o is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        // Copies a template's hierarchy; references into the template point into the copy.
        internal static T Clone<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = CloneTree(root, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                        {
                            // Values that are not Objects, such as a List or an instance of a
                            // serializable class, are shared with the template here, unlike Unity,
                            // which gives the clone its own copies of serialized data.
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            copy.name += "(Clone)";
            // The clone is always activated, unlike Unity, where cloning an inactive object gives
            // an inactive clone.
            copy.SetActive(true);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, active = parent != null && g.active };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            copy.transform.localScale = g.transform.localScale;
            map[g] = copy;
            map[g.transform] = copy.transform;
            foreach (var c in g.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (var child in g.transform.children.ToArray()) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (!(v is Array a)) return v;
            var copy = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
            return copy;
        }

        // Physics messages, sent to both objects as the engine's physics would.
        public static void Trigger(GameObject a, GameObject b, bool enter = true)
        {
            a.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", b.GetComponent<Collider>());
            b.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", a.GetComponent<Collider>());
        }

        public static void Collide(GameObject a, GameObject b, Vector3 relativeVelocity)
        {
            a.SendMessage("OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = relativeVelocity });
            b.SendMessage("OnCollisionEnter", new Collision { gameObject = a, relativeVelocity = relativeVelocity });
        }

        // A drag of item, as the event system sends it, dropped on target (or on nothing).
        public static void Drag(GameObject item, GameObject target, Vector2 position)
        {
            var e = new PointerEventData { position = position };
            foreach (var h in item.components.OfType<IBeginDragHandler>().ToArray()) h.OnBeginDrag(e);
            foreach (var h in item.components.OfType<IDragHandler>().ToArray()) h.OnDrag(e);
            if (target != null)
            {
                foreach (var h in target.components.OfType<IDropHandler>().ToArray()) h.OnDrop(e);
            }
            foreach (var h in item.components.OfType<IEndDragHandler>().ToArray()) h.OnEndDrag(e);
        }

        public static void Reset()
        {
            foreach (var g in Live()) Remove(g);
            destroyQueue.Clear();
            routines.Clear();
            invokes.Clear();
            Time.Reset();
            PlayerPrefs.prefs.Clear();
            AudioListener.volume = 1;
            Random.generator = new System.Random(1);
            UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear();
            Heyzap.HZIncentivizedAd.Reset();
            Analytics.Flurry.Instance.events.Clear();
        }
    }
}
