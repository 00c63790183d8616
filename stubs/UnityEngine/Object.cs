// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only the members the game calls. Unity is not on these machines; EngineLoop.cs runs
// the life cycle these objects take part in.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null and is false in a condition, as in Unity.
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { EngineLoop.Destroy(obj); }
        public static Object Instantiate(Object original) { return EngineLoop.Instantiate(original); }
        /// <summary>
        /// Does nothing in this stub; in Unity it keeps the object alive through a scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal Func<GameObject> prefabFactory;
        readonly Transform ownTransform;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }

        // A prefab is a template the host registers with Resources; it is not part of the scene.
        internal GameObject(string name, Func<GameObject> factory)
        {
            this.name = name;
            prefabFactory = factory;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (factory == null) EngineLoop.Register(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return prefabFactory == null && !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            // Deactivating sends no OnDisable here, while Unity sends it to each enabled behaviour
            // that leaves the active hierarchy.
            activeSelfFlag = value;
            if (value) EngineLoop.Activated(this);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            EngineLoop.Added(component);
            return component;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            Collect(this, type, found);
            return found.ToArray();
        }
        static void Collect(GameObject go, Type type, List<Component> found)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            foreach (var child in go.transform.children) Collect(child.gameObject, type, found);
        }

        public static GameObject Find(string name) { return EngineLoop.Find(name); }

        public void SendMessage(string methodName) { EngineLoop.Send(this, methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { EngineLoop.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { EngineLoop.Send(this, methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { EngineLoop.Send(this, methodName, value, options); }

        public Animation animation { get { return GetComponent<Animation>(); } }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Animation animation { get { return owner.animation; } }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                // Setting enabled to false calls no OnDisable in this stub, unlike Unity.
                if (value && awoken && gameObject.activeInHierarchy) EngineLoop.Call(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal bool done;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Local position, scale and angle are kept as they are, so the world placement can
                // move, whereas Unity's parent setter keeps the world placement and changes the
                // local values.
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        /// <summary>
        /// Rotation exists only about z here: x and y angles never turn a point and eulerAngles
        /// reports zero for them, unlike Unity's full 3D rotation.
        /// </summary>
        float WorldAngle { get { return localEulerAngles.z + (parent == null ? 0 : parent.WorldAngle); } }
        public Vector3 lossyScale
        {
            get
            {
                if (parent == null) return localScale;
                var p = parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, WorldAngle); }
            set { localEulerAngles = new Vector3(value.x, value.y, value.z - (parent == null ? 0 : parent.WorldAngle)); }
        }

        static Vector3 Rotate(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        // World position goes through the parents' scale and rotation.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            var s = lossyScale;
            return position + Rotate(new Vector3(local.x * s.x, local.y * s.y, local.z * s.z), WorldAngle);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            var s = lossyScale;
            var v = Rotate(world - position, -WorldAngle);
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        public Vector3 up { get { return Rotate(new Vector3(0, 1, 0), WorldAngle); } }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.World ? translation : Rotate(translation, WorldAngle));
        }
    }
}
