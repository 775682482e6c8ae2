// The engine stand-in's own machinery, and what the host needs beyond Unity's API: the scene's
// objects, lifecycle messages sent by reflection, Instantiate's serialized copy, coroutines,
// frame stepping, scene builders, the Resources registry and the data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Step advances time by this same amount every frame, whatever the real elapsed time,
        /// unlike Unity, whose frame length follows the actual frame rate.
        /// </summary>
        public const float FrameDuration = 1f / 60f;

        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly HashSet<GameObject> persistent = new HashSet<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>
        /// Settable, and by default a folder under the system temp path, unlike Unity's persistent
        /// data path, which is read-only and fixed per platform.
        /// </summary>
        public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "galdetro-data");

        /// <summary>What the editor's gizmo calls drew, one line a shape, such as "WireCube 1,2,0 3,4,0"; cleared by Reset.</summary>
        public static readonly List<string> DrawnGizmos = new List<string>();

        /// <summary>A scene that the game asked for, loaded when the next frame starts.</summary>
        public static string PendingScene { get; set; }

        #region host API

        public static IEnumerable<GameObject> Roots
        {
            get { return roots.ToArray(); }
        }

        /// <summary>Finds a GameObject by a path such as "GameplayEntry/Player".</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split(new[] { '/' }, 2);
            var root = roots.FirstOrDefault(r => r.name == parts[0]);
            if (root == null || parts.Length == 1)
                return root;
            var t = root.transform.Find(parts[1]);
            return t == null ? null : t.gameObject;
        }

        /// <summary>Registers an asset under its Resources path; a GameObject becomes a prefab, outside the scene and never awake.</summary>
        public static void RegisterAsset(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject prefab)
            {
                var wasActive = prefab.activeInHierarchy;
                prefab.isAsset = true;
                roots.Remove(prefab);
                OnHierarchyActiveChanged(prefab, wasActive);
            }
        }

        internal static Object LoadAsset(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static void RegisterScene(string name, Action build)
        {
            sceneBuilders[name] = build;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!sceneBuilders.TryGetValue(name, out build))
                throw new ArgumentException("Unknown scene " + name);
            foreach (var root in roots.ToArray())
                if (!persistent.Contains(root))
                    Destroy(root);
            build();
        }

        /// <summary>Destroys every object and resets time: a fresh start for the next run.</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToArray())
                Destroy(root);
            persistent.Clear();
            coroutines.Clear();
            PendingScene = null;
            assets.Clear();
            DrawnGizmos.Clear();
            Time.Reset();
        }

        /// <summary>Runs frames of FrameDuration: Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void Step(int frames = 1)
        {
            for (var i = 0; i < frames; i++)
            {
                if (PendingScene != null)
                {
                    var scene = PendingScene;
                    PendingScene = null;
                    LoadScene(scene);
                }
                Time.Advance(FrameDuration);
                var behaviours = ActiveBehaviours();
                foreach (var b in behaviours)
                {
                    if (!b.started && b.isActiveAndEnabled)
                    {
                        b.started = true;
                        SendMessage(b, "Start");
                    }
                }
                // FixedUpdate is sent exactly once per frame, just before Update, and moves no
                // physics; Unity sends it on its own fixed timestep, zero or more times a frame.
                Broadcast(behaviours, "FixedUpdate");
                Broadcast(behaviours, "Update");
                RunCoroutines(false);
                Broadcast(behaviours, "LateUpdate");
                RunCoroutines(true);
            }
        }

        /// <summary>Sends OnApplicationFocus to every active behaviour.</summary>
        public static void ApplicationFocus(bool focus)
        {
            foreach (var b in ActiveBehaviours())
                if (b.isActiveAndEnabled)
                    SendMessage(b, "OnApplicationFocus", focus);
        }

        #endregion

        #region objects and lifecycle

        internal static void RegisterRoot(GameObject go)
        {
            if (!roots.Contains(go))
                roots.Add(go);
        }

        internal static void UnregisterRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            // Any object in a hierarchy keeps its whole root tree here; Unity applies
            // DontDestroyOnLoad only to root GameObjects and their components and warns for
            // others.
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
                persistent.Add(go.transform.root().gameObject);
        }

        private static Transform root(this Transform t)
        {
            while (t.parent != null)
                t = t.parent;
            return t;
        }

        private static Component CreateComponent(GameObject go, Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = go;
            component.name = go.name;
            go.components.Add(component);
            return component;
        }

        /// <summary>Adds a component; beforeAwake runs first, as the editor's Reset does for a component added before play.</summary>
        public static Component AddComponent(GameObject go, Type type, Action<Component> beforeAwake = null)
        {
            var component = CreateComponent(go, type);
            CreateSerializedFields(component);
            beforeAwake?.Invoke(component);
            if (go.activeInHierarchy)
                Wake(component);
            return component;
        }

        private static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                SendMessage(c, "Awake");
            }
            if (c is Behaviour b && b.enabledValue && !c.destroyed && c.owner.activeInHierarchy)
                SendMessage(c, "OnEnable");
        }

        private static void Sleep(Component c)
        {
            if (c is Behaviour b && b.enabledValue && c.awoken)
                SendMessage(c, "OnDisable");
            StopAllCoroutines(c as MonoBehaviour);
        }

        private static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                foreach (var g in Tree(child.gameObject))
                    yield return g;
        }

        internal static void SetActive(GameObject go, bool value)
        {
            var wasActive = go.activeInHierarchy;
            go.activeSelfValue = value;
            OnHierarchyActiveChanged(go, wasActive);
        }

        internal static void OnHierarchyActiveChanged(GameObject go, bool wasActive)
        {
            var isActive = go.activeInHierarchy;
            if (wasActive == isActive)
                return;
            foreach (var g in Tree(go).ToList())
            {
                if ((!g.activeSelfValue && g != go) || g.destroyed)
                    continue;
                foreach (var c in g.components.ToArray())
                {
                    if (c.destroyed)
                        continue;
                    if (isActive != g.activeInHierarchy)
                        break;
                    if (isActive)
                        Wake(c);
                    else
                        Sleep(c);
                }
            }
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledValue == value)
                return;
            b.enabledValue = value;
            if (b.owner == null || !b.owner.activeInHierarchy)
                return;
            if (value)
                Wake(b);
            else
                SendMessage(b, "OnDisable");
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject go)
            {
                var active = go.activeInHierarchy;
                // Destruction happens inside this call, each object after all of its descendants,
                // and the objects count as destroyed at once; Unity's Object.Destroy instead waits
                // until after the current Update loop before destroying.
                foreach (var g in Tree(go).Reverse().ToList())
                {
                    foreach (var c in g.components.ToArray())
                        DestroyComponent(c, active && g.activeInHierarchy);
                    g.destroyed = true;
                }
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
                persistent.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Destroy(c.gameObject);
                    return;
                }
                DestroyComponent(c, c.owner.activeInHierarchy);
                c.owner.components.Remove(c);
            }
            else
            {
                SendMessage(obj, "OnDestroy");
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c, bool active)
        {
            if (active)
                Sleep(c);
            if (c.awoken)
                SendMessage(c, "OnDestroy");
            c.destroyed = true;
        }

        private static List<Behaviour> ActiveBehaviours()
        {
            var list = new List<Behaviour>();
            foreach (var root in roots.ToArray())
                foreach (var g in Tree(root))
                    if (g.activeInHierarchy)
                        list.AddRange(g.components.OfType<Behaviour>());
            return list;
        }

        private static void Broadcast(List<Behaviour> behaviours, string message)
        {
            foreach (var b in behaviours)
                if (!b.destroyed && b.isActiveAndEnabled)
                    SendMessage(b, message);
        }

        #endregion

        #region messages

        private static MethodInfo FindMessage(Type type, string name, int argumentCount)
        {
            MethodInfo method;
            if (messages.TryGetValue((type, name, argumentCount), out method))
                return method;
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argumentCount && !m.IsAbstract);
                if (method != null)
                    break;
            }
            messages[(type, name, argumentCount)] = method;
            return method;
        }

        /// <summary>Calls a message method (private ones too) if the object has it; an exception is logged as Unity does.</summary>
        public static void SendMessage(Object target, string name, params object[] args)
        {
            var method = FindMessage(target.GetType(), name, args.Length);
            if (method == null)
                return;
            try
            {
                var result = method.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                    StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        #endregion

        #region serialization

        private static bool IsSerializedField(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                && IsSerializableType(f.FieldType);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t == typeof(string) || t.IsEnum || typeof(Object).IsAssignableFrom(t))
                return true;
            // Arrays of arrays and lists of lists pass this check here, though Unity's serializer
            // skips jagged and nested collections.
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableType(t.GetGenericArguments()[0]);
            return IsSerializableClass(t) || (t.IsValueType && t.IsDefined(typeof(SerializableAttribute), false));
        }

        private static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
        }

        private static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerializedField(f))
                        yield return f;
        }

        private static object NewInstance(Type t)
        {
            return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
        }

        /// <summary>As Unity's serializer does, fills null serialized fields of string, [Serializable] class, list and array type.</summary>
        public static void CreateSerializedFields(object obj, int depth = 0)
        {
            if (depth > 7)
                return;
            foreach (var f in SerializedFields(obj.GetType()))
            {
                var value = f.GetValue(obj);
                var t = f.FieldType;
                if (value == null)
                {
                    if (t == typeof(string))
                        value = "";
                    else if (t.IsArray)
                        value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (t.IsGenericType || IsSerializableClass(t))
                        value = NewInstance(t);
                    else
                        continue;
                    f.SetValue(obj, value);
                }
                if (IsSerializableClass(t))
                    CreateSerializedFields(value, depth + 1);
            }
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(source.GetType()))
                f.SetValue(target, CopyValue(f.GetValue(source), map));
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
                return null;
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            var t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string)
                return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && t.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var item in list)
                    copy.Add(CopyValue(item, map));
                return copy;
            }
            var clone = t.IsValueType ? value : NewInstance(t);
            CopyFields(value, clone, map);
            return clone;
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (original is ScriptableObject asset)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(asset.GetType(), true);
                CopyFields(asset, copy, new Dictionary<Object, Object>());
                copy.name = asset.name + "(Clone)";
                CreateSerializedFields(copy);
                SendMessage(copy, "Awake");
                SendMessage(copy, "OnEnable");
                return copy;
            }
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map);
            foreach (var pair in map)
                if (pair.Value is Component c)
                    CreateSerializedFields(c);
            clone.activeSelfValue = false;
            if (parent != null)
                clone.transform.SetParent(parent, false);
            SetActive(clone, source.activeSelfValue);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.activeSelfValue = source.activeSelfValue;
            map[source] = go;
            var t = go.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            map[source.transform] = t;
            foreach (var c in source.components)
            {
                if (c is Transform)
                    continue;
                var copy = CreateComponent(go, c.GetType());
                if (c is Behaviour b)
                    ((Behaviour)copy).enabledValue = b.enabledValue;
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childClone = CloneTree(child.gameObject, map);
                roots.Remove(childClone);
                childClone.transform.Attach(t);
            }
            return go;
        }

        #endregion

        #region coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines)
                if (co.owner == owner)
                    co.done = true;
        }

        private static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    break;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                        co.done = true;
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waiting = top.Current;
                co.frame = Time.frameCount;
                if (top.Current is WaitForSeconds wait)
                    co.resumeTime = Time.time + wait.seconds;
                return;
            }
            coroutines.Remove(co);
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.owner == null || !co.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(co);
                    continue;
                }
                if ((co.waiting is WaitForEndOfFrame) != endOfFrame)
                    continue;
                // Any yielded value other than WaitForSeconds, a Coroutine or WaitForEndOfFrame is
                // treated like null and resumes after Update on a later frame; Unity gives some
                // other yield instructions, such as WaitForFixedUpdate, their own timing.
                var ready = co.waiting is WaitForSeconds ? Time.time >= co.resumeTime
                    : co.waiting is Coroutine other ? other.done
                    : endOfFrame || co.frame < Time.frameCount;
                if (ready)
                    Advance(co);
            }
        }

        #endregion
    }

    internal static class TransformExtensions
    {
        internal static void Attach(this Transform child, Transform parent)
        {
            typeof(Transform).GetField("parentValue", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(child, parent);
            parent.children.Add(child);
        }
    }
}
