// Stand-in for the Unity engine: objects, components and the scene hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        internal bool destroyed;
        private string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Unity gives each live object its own instance ID, but this stub returns the runtime hash
        /// code, which two live objects can share, so the IDs (and the hash codes built on them)
        /// may collide.
        /// </summary>
        public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return GetInstanceID(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Clone(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f) { EngineHost.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is GameObject g ? g : ((Component)target).gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineHost.scene.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T self) found.Add(self);
                foreach (Component c in go.components)
                    if (c is T tc) found.Add(tc);
            }
            return found.ToArray();
        }

        // Deep copy of a GameObject hierarchy; references inside the copy point into the copy.
        // An asset that is neither a GameObject nor a Component (a sprite) is copied as it is.
        private static Object Clone(Object original)
        {
            if (!(original is GameObject || original is Component)) return (Object)original.MemberwiseClone();
            GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CloneTree(source, null, map, pairs);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs)
                CopyFields(p.Key, p.Value, p.Key.GetType(), map);
            foreach (KeyValuePair<Component, Component> p in pairs)
                EngineHost.Awaken(p.Value);
            return map[original];
        }

        private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.activeSelfValue = src.activeSelfValue;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            Transform t = dst.transform;
            t.localPositionValue = src.transform.localPositionValue;
            t.localRotationValue = src.transform.localRotationValue;
            t.localScale = src.transform.localScale;
            if (parent != null) { t.parentValue = parent; parent.children.Add(t); }
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.gameObject = dst;
                if (c is Behaviour b) ((Behaviour)d).enabledValue = b.enabledValue;
                dst.components.Add(d);
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, t, map, pairs);
            return dst;
        }

        private static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map)
        {
            bool engineType = type.Assembly == typeof(Object).Assembly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
                    if (!engineType && (!serialized || !IsSerializable(f.FieldType))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
            }
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsArray) return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
                foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, CopyValue(f.GetValue(value), map));
                return copy;
            }
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        internal bool isAsset;
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a script
        /// assigns a tag that is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            if (inScene) EngineHost.scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            List<Behaviour> before = EngineHost.LiveBehaviours(this);
            activeSelfValue = value;
            if (!value)
            {
                foreach (Behaviour b in before) { EngineHost.Send(b, "OnDisable"); EngineHost.StopCoroutines(b, null); }
            }
            else
            {
                foreach (Component c in EngineHost.Tree(this))
                    if (c is Behaviour b && !before.Exists(x => ReferenceEquals(x, b))) EngineHost.Awaken(b);
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            EngineHost.Awaken(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            foreach (Component c in EngineHost.Tree(this))
                if (c is T t && (includeInactive || c.gameObject.activeInHierarchy)) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null && !found.Equals(null)) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && EngineHost.Send(m, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only the whole name is matched here, so a name containing '/' is compared as it stands,
        /// unlike Unity, which reads such a name as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.scene)
                if (go.name == name && go.activeInHierarchy && !go.destroyed) return go;
            return null;
        }
    }

    public partial class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }
    }

    public partial class Behaviour : Component
    {
        internal bool enabledValue = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (awoken && gameObject.activeInHierarchy) EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return enabledValue && !destroyed && gameObject.activeInHierarchy; } }
    }

    public partial class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            IEnumerator routine = (IEnumerator)EngineHost.Call(this, methodName, value == null ? new object[0] : new[] { value });
            return EngineHost.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, c => c.methodName == methodName); }
        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutines(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { EngineHost.StopCoroutines(this, c => c == routine); }
        public void StopAllCoroutines() { EngineHost.StopCoroutines(this, null); }

    }

    public enum Space { World, Self }

    public partial class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentValue; } set { SetParent(value); } }
        public Transform root { get { return parentValue == null ? this : parentValue.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        /// <summary>
        /// With worldPositionStays set, only the world position and rotation are restored here, and
        /// localScale is left unchanged, unlike Unity, which also adjusts localScale to keep the
        /// object's world scale.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (parentValue != null) EngineHost.RemoveRef(parentValue.children, this);
            parentValue = p;
            if (p != null)
            {
                p.children.Add(this);
                if (p.gameObject.isAsset) EngineHost.MakeAsset(gameObject);
            }
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
        public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }

        public Vector3 position
        {
            get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
            set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }

        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) { Rotate(new Vector3(x, y, z), relativeTo); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }

    }
}
