// Stand-in for Unity's player loop: the scene's objects, Awake/Main/OnEnable/Start, FixedUpdate
// and Update, coroutines, SendMessage by name and end-of-frame Destroy. It is driven by the host,
// one frame at a time; no renderer, physics or audio device is behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool sceneStarted;
        static int deferAwake;

        /// <summary>Errors Unity would have logged: exceptions thrown by scripts and Debug.LogError.</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>Forgets the scene, so that a new one can be built.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            Errors.Clear();
            sceneStarted = false;
            deferAwake = 0;
            Time.time = 0;
            Input.Clear();
            Resources.Clear();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component component)
        {
            if (component is Behaviour b)
            {
                behaviours.Add(b);
                if (sceneStarted && deferAwake == 0 && b.gameObject.activeInHierarchy) Wake(b);
            }
        }

        /// <summary>The whole scene exists: Awake (then Main) and OnEnable for every active object.</summary>
        public static void StartScene()
        {
            sceneStarted = true;
            foreach (var b in behaviours.ToArray())
                if (!b.awoken && b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
            Call(b, "Main");
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void Activated(GameObject go)
        {
            if (!sceneStarted || deferAwake > 0 || !go.activeInHierarchy) return;
            foreach (var c in go.GetComponentsInChildren(typeof(Behaviour)))
            {
                var b = (Behaviour)c;
                if (!b.awoken) Wake(b);
                else if (b.enabled) Call(b, "OnEnable");
            }
        }

        /// <summary>
        /// Anything but a prefab registered with Resources throws here, whereas Unity's Instantiate
        /// clones any object, scene objects and components included.
        /// </summary>
        internal static Object Instantiate(Object original)
        {
            var prefab = original as GameObject;
            if (prefab == null || prefab.prefabFactory == null)
                throw new NotSupportedException("only prefabs registered with Resources can be instantiated");
            deferAwake++;
            GameObject go;
            try { go = prefab.prefabFactory(); }
            finally { deferAwake--; }
            Activated(go);
            return go;
        }

        /// <summary>
        /// The name is matched whole, so a slash is not read as a path through the hierarchy as it
        /// is in Unity's GameObject.Find.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Every object of the scene, in creation order (the host's show walks them).</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed) destroyQueue.Add(obj);
        }

        /// <summary>
        /// No OnDisable or OnDestroy reaches a destroyed behaviour in this stub, though Unity sends
        /// both before the object goes.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.parent = null;
                foreach (var c in go.components) { c.destroyed = true; if (c is Behaviour b) behaviours.Remove(b); }
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is Behaviour b) behaviours.Remove(b);
            }
        }

        static MethodInfo Method(Type type, string name, bool withValue)
        {
            var key = (type, name + (withValue ? "/1" : "/0"));
            if (methods.TryGetValue(key, out var found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            MethodInfo best = null;
            for (var t = type; t != null && best == null; t = t.BaseType)
                foreach (var m in t.GetMethods(flags))
                {
                    if (m.Name != name || m.GetParameters().Length > 1) continue;
                    if (best == null || (m.GetParameters().Length == 1) == withValue) best = m;
                }
            methods[key] = best;
            return best;
        }

        static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (type == typeof(Vector2) && value is Vector3 v3) return (Vector2)v3;
            if (type == typeof(Vector3) && value is Vector2 v2) return (Vector3)v2;
            return System.Convert.ChangeType(value, type);
        }

        static object Invoke(Behaviour target, MethodInfo method, object value)
        {
            var args = method.GetParameters().Length == 0 ? null : new[] { Convert(value, method.GetParameters()[0].ParameterType) };
            try
            {
                var result = method.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Calls a life-cycle method by name, logging what it throws as Unity does.</summary>
        internal static void Call(Behaviour target, string name)
        {
            var method = Method(target.GetType(), name, false);
            if (method == null || method.GetParameters().Length != 0) return;
            try { Invoke(target, method, null); }
            catch (Exception e) { LogException(e); }
        }

        static void LogException(Exception e)
        {
            Errors.Add(e.ToString());
            Console.WriteLine("[exception] " + e);
        }

        internal static void LogError(string message) { Errors.Add(message); }

        internal static void Send(GameObject go, string methodName, object value, SendMessageOptions options)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is Behaviour b)) continue;
                var method = Method(b.GetType(), methodName, value != null);
                if (method == null) continue;
                received = true;
                Invoke(b, method, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            Step(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext()) { co.done = true; return; }
            // Only WaitForSeconds delays a coroutine here: any other yielded value, a nested
            // coroutine or IEnumerator included, resumes it next frame without running or awaiting
            // the nested one, unlike Unity.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
        }

        static bool Runs(Behaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>One frame: Start for new behaviours, FixedUpdate, Update, coroutines, then the
        /// end-of-frame Destroy and input reset.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var snapshot = behaviours.ToArray();
            foreach (var b in snapshot)
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs once per frame whatever deltaTime is, unlike Unity, which runs it
            // zero or more times per frame on a fixed timestep.
            foreach (var b in snapshot) if (b.started && Runs(b)) Call(b, "FixedUpdate");
            foreach (var b in snapshot) if (b.started && Runs(b)) Call(b, "Update");
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Time.time + 1e-4f < co.resumeAt) continue;
                try { Step(co); }
                catch (Exception e) { co.done = true; LogException(e); }
            }
            coroutines.RemoveAll(co => co.done);
            var queue = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (var obj in queue) DestroyNow(obj);
            Input.EndFrame();
        }
    }
}
