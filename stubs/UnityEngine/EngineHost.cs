// Stand-in for the Unity engine: the frame loop, time, coroutines and the host's hooks.
// EngineHost is the stand-in's own API (not Unity's): the host (the example or a test) builds
// the scene in code and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly HashSet<string> pressed = new HashSet<string>();
        internal static readonly HashSet<string> pressedNow = new HashSet<string>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static object pendingLevel;
        private static AsyncOperation pendingOperation;
        internal static bool inFrame;

        /// <summary>Clears the scene, time, hooks and registrations, as a fresh start of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            scene.Clear();
            coroutines.Clear();
            destroys.Clear();
            pressed.Clear();
            pressedNow.Clear();
            prefabs.Clear();
            scenes.Clear();
            pendingLevel = null;
            pendingOperation = null;
            Time.Reset();
            Application.loadedLevelName = string.Empty;
            Application.loadedLevel = 0;
            PlayerPrefs.Forget();
            ResetHooks();
        }

        static partial void ResetHooks();
        static partial void BeforeFrame();

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void RunFrame(float seconds)
        {
            Time.Advance(seconds);
            BeforeFrame();
            inFrame = true;
            List<Behaviour> live = AllLive();
            foreach (Behaviour b in live)
            {
                if (b.isActiveAndEnabled && !b.started)
                {
                    b.started = true;
                    if (Callback(b, "Start") is IEnumerator routine && b is MonoBehaviour m) StartCoroutine(m, routine, null);
                }
            }
            foreach (Behaviour b in live)
                if (b.isActiveAndEnabled && b.started) Callback(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.lastFrame == Time.frameCount) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (!Callback(c)) coroutines.Remove(c);
            }
            foreach (Behaviour b in live)
                if (b.isActiveAndEnabled && b.started) Callback(b, "LateUpdate");
            pressedNow.Clear();
            pressedNow.UnionWith(pressed);
            pressed.Clear();
            foreach (Behaviour b in live)
                if (b.isActiveAndEnabled) Callback(b, "OnGUI");
            // OnGUI runs once a frame in this stub, where Unity calls it once for each GUI event,
            // with a layout and a repaint pass at the least.
            foreach (Behaviour b in live)
                if (!b.destroyed && b.gameObject.activeInHierarchy) Callback(b, "OnDrawGizmos");
            pressedNow.Clear();
            inFrame = false;
            if (pendingLevel != null) LoadLevelNow();
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        // As in Unity, an exception in a callback is logged and the frame goes on.
        private static object Callback(Behaviour b, string name)
        {
            try { return Call(b, name); }
            catch (Exception e) { Debug.LogError(e); return null; }
        }

        private static bool Callback(Coroutine c)
        {
            try { return c.Step(); }
            catch (Exception e) { Debug.LogError(e); return false; }
        }

        /// <summary>Runs frames of the given step until that many seconds have passed.</summary>
        public static void Run(float seconds, float step = 0.1f)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += step) RunFrame(step);
        }

        /// <summary>The next frame's GUILayout.Button with this label returns true once.</summary>
        public static void PressButton(string label) { pressed.Add(label); }

        /// <summary>A GameObject that is an asset: outside the scene, never updated or awoken.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name, false);
            go.isAsset = true;
            return go;
        }

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            MakeAsset(prefab);
            prefabs[path] = prefab;
        }

        public static void RegisterScene(string name, int index, Action build)
        {
            scenes[name] = new KeyValuePair<int, Action>(index, build);
        }

        internal static void MakeAsset(GameObject go)
        {
            go.isAsset = true;
            RemoveRef(scene, go);
            foreach (Transform c in go.transform.children) MakeAsset(c.gameObject);
        }

        // Lists of engine objects are searched by reference: a destroyed object equals null.
        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        internal static IEnumerable<Component> Tree(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) yield return c;
            foreach (Transform t in go.transform.children.ToArray())
                foreach (Component c in Tree(t.gameObject)) yield return c;
        }

        private static List<Behaviour> AllLive()
        {
            List<Behaviour> live = new List<Behaviour>();
            foreach (GameObject go in scene.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Behaviour b && !b.destroyed) live.Add(b);
            return live;
        }

        internal static List<Behaviour> LiveBehaviours(GameObject go)
        {
            List<Behaviour> live = new List<Behaviour>();
            foreach (Component c in Tree(go))
                if (c is Behaviour b && b.isActiveAndEnabled) live.Add(b);
            return live;
        }

        // Awake (once) and OnEnable, when the component's object is in the scene and active.
        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || c.gameObject.isAsset || !c.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabledValue && !b.destroyed) Call(b, "OnEnable");
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
            methods[key] = m;
            return m;
        }

        /// <summary>Calls the named method, private too, if the object has one taking these arguments.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                return null;
            }
        }

        // SendMessage: the method with one parameter gets the value, one without gets nothing.
        internal static bool Send(Behaviour target, string name, object value = null)
        {
            MethodInfo m = Method(target.GetType(), name, 1) ?? Method(target.GetType(), name, 0);
            if (m == null) return false;
            object result = Call(target, name, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
            if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine, name);
            return true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine(owner, routine, methodName);
            coroutines.Add(c);
            if (!c.Step()) coroutines.Remove(c);
            return c;
        }

        internal static void StopCoroutines(Behaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (ReferenceEquals(c.owner, owner) && (which == null || which(c))) { coroutines.Remove(c); c.done = true; }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null)) return;
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                if (go.transform.parentValue != null) RemoveRef(go.transform.parentValue.children, go.transform);
                RemoveRef(scene, go);
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b)
                {
                    if (b.isActiveAndEnabled && b.awoken) Call(b, "OnDisable");
                    if (b.awoken) Call(b, "OnDestroy");
                    StopCoroutines(b, null);
                }
                c.destroyed = true;
                // A Transform passed alone is marked destroyed here but kept in the list, with no
                // error; Unity refuses to destroy a Transform and logs an error instead.
                if (!(c is Transform)) RemoveRef(c.gameObject.components, c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        internal static AsyncOperation LoadLevel(object level)
        {
            pendingLevel = level;
            pendingOperation = new AsyncOperation();
            AsyncOperation op = pendingOperation;
            // Outside a frame the level loads at once, and inside one it loads at the frame's end,
            // so an async load is always done in a single frame. Unity can spread an async load
            // over several frames.
            if (!inFrame) LoadLevelNow();
            return op;
        }

        // Destroys what is not kept, runs the level's builder, then OnLevelWasLoaded on all.
        private static void LoadLevelNow()
        {
            object level = pendingLevel;
            AsyncOperation op = pendingOperation;
            pendingLevel = null;
            string name = level as string;
            int index = level is int i ? i : -1;
            Action build = null;
            // A name or index that matches no registered scene still clears the scene and records
            // the name, with index -1. Unity would log an error for a level that is not in the
            // build and keep the current scene.
            foreach (KeyValuePair<string, KeyValuePair<int, Action>> s in scenes)
                if (s.Key == name || s.Value.Key == index) { name = s.Key; index = s.Value.Key; build = s.Value.Value; }
            foreach (GameObject go in scene.ToArray())
                if (go.transform.parentValue == null && !go.keepOnLoad) DestroyNow(go);
            Application.loadedLevelName = name ?? string.Empty;
            Application.loadedLevel = index;
            if (build != null) build();
            foreach (Behaviour b in AllLive()) Call(b, "OnLevelWasLoaded", index);
            op.isDone = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            // deltaTime is not capped here. Unity limits it to Time.maximumDeltaTime, so a long
            // frame gives its full length, times timeScale.
            deltaTime = seconds * timeScale;
            time += deltaTime;
            unscaledTime += seconds;
            // realtimeSinceStartup grows by the frame lengths the host passes in, not by
            // wall-clock time as in Unity.
            realtimeSinceStartup += seconds;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// progress is fixed at 0.9 until the load is done. Unity's progress rises from 0 while it
        /// loads.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0.9f; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal int lastFrame = -1;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private float resumeAt;
        private bool waiting;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        private bool Ready()
        {
            if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
            if (waitingFor is Coroutine c) return c.done;
            if (waitingFor is AsyncOperation op) return op.isDone;
            return true;
        }

        // Runs the routine to its next yield; false once it has finished.
        internal bool Step()
        {
            lastFrame = Time.frameCount;
            if (done) return false;
            if (waiting && !Ready()) return true;
            waiting = false;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingFor = y;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                waiting = true;
                return true;
            }
            done = true;
            return false;
        }
    }
}
