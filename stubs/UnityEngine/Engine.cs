// Stand-in for Unity's player loop: scenes, lifecycle messages, Invoke, coroutines, deferred Destroy,
// Instantiate and the frame order. The host (example/) and the tests drive it through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly Dictionary<string, Object[]> resources = new Dictionary<string, Object[]>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int building;
        static int pendingScene = -1;

        // Where Unity's console lines go.
        internal static Action<string> Log = Console.WriteLine;

        // ---- for the host and the tests ----

        internal static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Registers an asset for Resources; a GameObject becomes a prefab that never runs itself.
        internal static void AddResource(string path, params Object[] assets)
        {
            foreach (GameObject go in assets.OfType<GameObject>()) MakeAsset(go);
            resources[path] = assets;
        }

        internal static void MakeAsset(GameObject go)
        {
            roots.Remove(go);
            go.isAsset = true;
            foreach (Transform child in go.transform.children) MakeAsset(child.gameObject);
        }

        internal static void LoadScene(int index)
        {
            foreach (GameObject go in roots.Where(g => !g.dontDestroy).ToList()) DestroyNow(go);
            building++;
            try { scenes[index].build(); }
            finally { building--; }
            foreach (GameObject go in AllObjects(true).ToList())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (!mb.awoken && go.activeInHierarchy) Awaken(mb);
        }

        // One frame of the given length, in Unity's order.
        internal static void Step(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (MonoBehaviour mb in Behaviours().Where(b => !b.started).ToList())
                if (Live(mb)) { mb.started = true; Call(mb, "Start"); }
            if (Input.MouseWentDown) MouseDown();
            // Physics advances once per frame by the frame's own length, unlike Unity, which steps
            // Rigidbody2D on a fixed timestep that can run zero or several times in one frame.
            foreach (Rigidbody2D body in Components<Rigidbody2D>()) body.Tick(dt);
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.started).ToList())
                if (Live(mb)) Call(mb, "Update");
            foreach (Animation anim in Components<Animation>()) anim.Tick(dt);
            foreach (Invocation inv in invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method);
            }
            foreach (Coroutine co in coroutines.Where(c => !c.atEndOfFrame && c.frame < Time.frameCount && c.until <= Time.time + 1e-5f).ToList())
                Resume(co);
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.started).ToList())
                if (Live(mb)) Call(mb, "OnGUI");
            // End of frame: what Update destroyed is gone before WaitForEndOfFrame resumes, and what
            // those coroutines destroy goes right after them.
            FlushDestroys();
            foreach (Coroutine co in coroutines.Where(c => c.atEndOfFrame).ToList()) Resume(co);
            FlushDestroys();
            Input.EndFrame();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
        }

        // Android sends OnApplicationPause(true) when the app is left; PlayerPrefs are written then.
        internal static void Quit()
        {
            foreach (MonoBehaviour mb in Behaviours().ToList()) Call(mb, "OnApplicationPause", true);
            PlayerPrefs.Save();
        }

        // Clears every object, kept ones too, for a fresh start in the tests.
        internal static void Reset()
        {
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingScene = -1;
            Input.EndFrame();
        }

        // ---- scenes and objects ----

        internal static void RequestScene(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            pendingScene = index;
        }
        internal static void RequestScene(int index) => pendingScene = index;

        internal static IEnumerable<GameObject> AllObjects(bool activeOnly)
        {
            foreach (GameObject root in roots.ToList())
                foreach (GameObject go in Tree(root, activeOnly))
                    yield return go;
        }

        static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly)
        {
            if (go.destroyed || activeOnly && !go.activeSelfValue) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject, activeOnly))
                    yield return g;
        }

        static IEnumerable<MonoBehaviour> Behaviours() => AllObjects(true).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        internal static List<T> Components<T>() => AllObjects(true).SelectMany(g => g.components.OfType<T>()).ToList();
        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        internal static void Awaken(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void SetActive(GameObject go, bool value)
        {
            bool was = go.activeInHierarchy;
            go.activeSelfValue = value;
            ActiveChanged(go, was);
        }

        // Sends Awake/OnEnable or OnDisable to a subtree whose activeInHierarchy changed.
        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now || building > 0) return;
            foreach (GameObject g in Tree(go, true).ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!now) { if (mb.awoken && mb.enabled) Call(mb, "OnDisable"); }
                    else if (!mb.awoken) Awaken(mb);
                    else if (mb.enabled) Call(mb, "OnEnable");
                }
        }

        internal static void Destroy(Object obj, float t)
        {
            if ((object)obj == null) return;
            destroys.Add((obj, Time.time + t));
        }

        static void FlushDestroys()
        {
            foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-5f).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in Tree(go, false).ToList())
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (mb.awoken && mb.enabled && g.activeInHierarchy) Call(mb, "OnDisable");
                        if (mb.awoken) Call(mb, "OnDestroy");
                    }
                foreach (GameObject g in Tree(go, false).ToList())
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- messages ----

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException, mb.GetType().Name + "." + name); }
            catch (ArgumentException e) { LogException(e, mb.GetType().Name + "." + name); }
            return true;
        }

        internal static bool Send(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                received |= Call(mb, name, arg);
            return received;
        }

        internal static void LogException(Exception e, string where) =>
            Log("Exception: " + e.GetType().Name + ": " + e.Message + " (in " + where + ")");

        // ---- coroutines ----

        static void Resume(Coroutine co)
        {
            if (co.done) return;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { Finish(co); return; }
            Advance(co);
        }

        internal static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { Finish(co); return; }
            }
            catch (Exception e)
            {
                LogException(e, co.owner.GetType().Name + " coroutine");
                Finish(co);
                return;
            }
            // Any yielded value other than WaitForEndOfFrame or WaitForSeconds, such as a nested
            // IEnumerator, a Coroutine or a WaitUntil, waits just one frame here; Unity runs a
            // nested IEnumerator to its end, waits for a yielded Coroutine to finish and tests a
            // WaitUntil each frame.
            object wait = co.routine.Current;
            co.atEndOfFrame = wait is WaitForEndOfFrame;
            co.frame = Time.frameCount;
            co.until = wait is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        // ---- input ----

        static void MouseDown()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hit, float.PositiveInfinity, ~(1 << 2)))
                Send(hit.collider.gameObject, "OnMouseDown", null);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Here an asset that is neither a GameObject nor a Component, such as a
            // ScriptableObject, throws, unlike Unity, which clones it.
            if (source == null) throw new NotSupportedException("Instantiate of " + original.GetType().Name);
            var map = new Dictionary<Object, Object>();
            GameObject copy = Shell(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                CopyFields(pair.Key, pair.Value, map);
            roots.Add(copy);
            Transform t = copy.transform;
            t.localPosition = position ?? source.transform.position;
            t.localRotation = position.HasValue ? rotation : source.transform.rotation;
            if (building == 0)
                foreach (GameObject go in Tree(copy, true).ToList())
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                        if (!mb.awoken && go.activeInHierarchy) Awaken(mb);
            return map[original];
        }

        static GameObject Shell(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
            go.activeSelfValue = source.activeSelfValue;
            map[source] = go;
            Transform st = source.transform, t = go.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            foreach (Component c in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children) Shell(child.gameObject, t, map);
            return go;
        }

        // Unity copies serialized fields: for the game's scripts the public and [SerializeField]
        // ones; the engine's own components keep all their state. References into the cloned
        // hierarchy point at the clone.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return v;
                case Array a:
                    Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                // Dictionaries are copied entry by entry, unlike Unity, which does not serialize
                // them, so a clone there keeps only the field's initial value.
                case IDictionary d:
                    var dict = (IDictionary)Activator.CreateInstance(v.GetType());
                    foreach (DictionaryEntry e in d) dict[e.Key] = CopyValue(e.Value, map);
                    return dict;
                case IList l:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in l) list.Add(CopyValue(e, map));
                    return list;
            }
            Type type = v.GetType();
            // Any struct is copied whole here, while Unity copies only its own value types and
            // [Serializable] structs.
            if (type.IsValueType) return v;
            // A UnityEvent comes back as a fresh, empty instance, unlike Unity, which copies its
            // persistent listeners set in the Inspector.
            if (v is Events.UnityEventBase) return Activator.CreateInstance(type, true);
            if (type.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(type, true);
                // Only the public fields of a [Serializable] class are copied here; Unity also
                // copies its private [SerializeField] fields.
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    f.SetValue(copy, CopyValue(f.GetValue(v), map));
                return copy;
            }
            return v;
        }
    }
}
