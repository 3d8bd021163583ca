// The stand-in engine's own control surface and frame loop (what the Unity player does around the scripts):
// RunFrame runs one frame, Roots lists the scene's root objects, Reset empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scene state is kept in static lists shared with GameObject and the components: root objects,
    /// behaviours, coroutines, pending Invoke calls and objects queued for destruction. Each
    /// RunFrame advances Time and sends Start to newly live behaviours, then Update. It then fires
    /// due Invoke calls, steps ready coroutines, sends LateUpdate and resumes end-of-frame
    /// coroutines. Only after all that does it destroy queued objects and drop finished entries, so
    /// a Destroy during a frame takes effect at its end. Messages are found by reflection on the
    /// script's own types, stopping at the engine base classes, and are cached per type, name and
    /// argument type.
    /// </summary>
    public static class Engine
    {
        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal double due;
            internal float repeatRate;
        }

        private const int FillDepthLimit = 4;
        internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string, Type), MethodInfo> messageCache = new Dictionary<(Type, string, Type), MethodInfo>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static double now;
        private static bool inFrame;

        public static readonly List<Exception> Errors = new List<Exception>();

        public static bool QuitRequested { get; internal set; }

        public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

        public static void RunFrame(float deltaTime = 1f / 30f)
        {
            if (inFrame)
            {
                throw new InvalidOperationException("Engine.RunFrame called from inside a frame.");
            }
            inFrame = true;
            try
            {
                now += deltaTime;
                Time.deltaTime = deltaTime;
                Time.time = (float)now;
                Time.frameCount++;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (mb.live && !mb.started && !mb.destroyed)
                    {
                        mb.started = true;
                        SendLifeMessage(mb, "Start");
                    }
                }
                RunBehaviours("Update");
                foreach (Invocation inv in invokes.ToArray())
                {
                    if (inv.due > now + 1e-6 || !invokes.Contains(inv))
                    {
                        continue;
                    }
                    if (inv.repeatRate > 0f)
                    {
                        inv.due += inv.repeatRate;
                    }
                    else
                    {
                        invokes.Remove(inv);
                    }
                    if (inv.owner.destroyed)
                    {
                        invokes.Remove(inv);
                        continue;
                    }
                    MethodInfo m = FindMessage(inv.owner.GetType(), inv.methodName, null);
                    if (m == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
                        continue;
                    }
                    Call(inv.owner, m, null);
                }
                foreach (Coroutine c in coroutines.ToArray())
                {
                    if (c.stepFrame != Time.frameCount && c.Ready)
                    {
                        c.Step();
                    }
                }
                RunBehaviours("LateUpdate");
                foreach (Coroutine c in coroutines.ToArray())
                {
                    if (c.endOfFrame && !c.done)
                    {
                        c.endOfFrame = false;
                        c.Step();
                    }
                }
                while (pendingDestroys.Count > 0)
                {
                    Object o = pendingDestroys[0];
                    pendingDestroys.RemoveAt(0);
                    DestroyNow(o);
                }
                coroutines.RemoveAll(c => c.done);
                behaviours.RemoveAll(mb => mb.destroyed);
                Input.EndFrame();
            }
            finally
            {
                inFrame = false;
            }
        }

        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                DestroyNow(root);
            }
            roots.Clear();
            behaviours.RemoveAll(mb => mb.destroyed);
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            Errors.Clear();
            now = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            QuitRequested = false;
            Input.EndFrame();
        }

        private static void RunBehaviours(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.live && mb.started && !mb.destroyed)
                {
                    SendLifeMessage(mb, message);
                }
            }
        }

        internal static void AddRoot(GameObject go)
        {
            if (!go.asset && !roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static bool IsEngineBase(Type t)
        {
            return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
        }

        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Refresh(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Refresh(Component c)
        {
            if (c.destroyed || c.owner == null)
            {
                return;
            }
            if (c.owner.activeInHierarchy && !c.awoken)
            {
                c.awoken = true;
                SendLifeMessage(c, "Awake");
            }
            bool active = c.owner.activeInHierarchy;
            bool should = active && !c.destroyed && (!(c is Behaviour b) || b.enabledFlag);
            if (should != c.live)
            {
                c.live = should;
                SendLifeMessage(c, should ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                StopCoroutines(c);
            }
        }

        private static void StopCoroutines(Component c)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == c)
                {
                    co.done = true;
                }
            }
        }

        private static void SendLifeMessage(Component c, string message)
        {
            if (!(c is MonoBehaviour mb))
            {
                return;
            }
            MethodInfo m = FindMessage(c.GetType(), message, null);
            if (m != null && Call(c, m, null) is IEnumerator routine)
            {
                mb.StartCoroutine(routine);
            }
        }

        internal static MethodInfo FindMessage(Type type, string name, object arg)
        {
            Type argType = arg?.GetType();
            if (messageCache.TryGetValue((type, name, argType), out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo exact = null, fallback = null;
            for (Type t = type; t != null && !IsEngineBase(t) && exact == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Engine.Declared))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    bool oneFits = ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg));
                    if ((arg == null && ps.Length == 0) || (arg != null && oneFits))
                    {
                        exact = m;
                        break;
                    }
                    if (fallback == null && (ps.Length == 0 || oneFits))
                    {
                        fallback = m;
                    }
                }
            }
            MethodInfo found = exact ?? fallback;
            messageCache[(type, name, argType)] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // An exception thrown by a script is kept in Errors and written to standard error,
                // the call gives null, and the frame carries on. In Unity the exception goes to
                // the console log instead.
                Report(ex.InnerException ?? ex);
                return null;
            }
        }

        internal static void Report(Exception ex)
        {
            Errors.Add(ex);
            Console.Error.WriteLine(ex);
        }

        internal static GameObject CreateChild(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, true);
            go.transform.parentTransform = parent.transform;
            parent.transform.children.Add(go.transform);
            return go;
        }

        /// <summary>
        /// Unity leaves an unassigned object reference null, but here a null public or
        /// SerializeField field is filled. Strings get empty text, arrays and lists get empty ones,
        /// and GameObject and component fields get placeholder children named after the field.
        /// Other engine objects get a blank instance. Placeholders fill their own fields in turn,
        /// at most FillDepthLimit levels deep.
        /// </summary>
        internal static void FillSerializedFields(Component c, int depth)
        {
            if (depth >= FillDepthLimit)
            {
                return;
            }
            for (Type t = c.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Engine.Declared))
                {
                    Type ft = f.FieldType;
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
                    if (serialized && f.GetValue(c) is Object[] items && IsPlaceholderType(ft.GetElementType()))
                    {
                        // An array the script sizes itself (the prefab's count): its empty slots get placeholders named field + index.
                        for (int i = 0; i < items.Length; i++)
                        {
                            if (items[i] == null)
                            {
                                items[i] = Placeholder(c, f.Name + i, ft.GetElementType(), depth);
                            }
                        }
                    }
                    if (!serialized || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || ft.IsValueType || f.GetValue(c) != null)
                    {
                        continue;
                    }
                    object value = null;
                    if (ft == typeof(string))
                    {
                        value = "";
                    }
                    else if (ft.IsArray)
                    {
                        value = Array.CreateInstance(ft.GetElementType(), 0);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        value = Activator.CreateInstance(ft);
                    }
                    else if (IsPlaceholderType(ft))
                    {
                        value = Placeholder(c, f.Name, ft, depth);
                    }
                    else if (typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        // An asset the scene would have assigned (an AudioClip): a blank one named after the field.
                        value = Activator.CreateInstance(ft);
                        ((Object)value).name = f.Name;
                    }
                    if (value != null)
                    {
                        f.SetValue(c, value);
                    }
                }
            }
        }

        private static bool IsPlaceholderType(Type ft)
        {
            return ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract);
        }

        private static Object Placeholder(Component c, string name, Type ft, int depth)
        {
            Transform child = c.transform.FindExisting(name) ?? CreateChild(c.gameObject, name).transform;
            if (ft == typeof(GameObject))
            {
                return child.gameObject;
            }
            return FirstComponent(child.gameObject, ft) ?? child.gameObject.AddComponent(ft, depth + 1);
        }

        private static Component FirstComponent(GameObject go, Type type)
        {
            foreach (Component c in go.components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        private static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            if (o is GameObject go)
            {
                DestroyTree(go);
                Transform parent = go.transform.parentTransform;
                if (parent != null)
                {
                    parent.children.Remove(go.transform);
                }
                roots.Remove(go);
            }
            else if (o is Transform t)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject " + t.name + " instead.");
                t.destroyPending = false;
            }
            else if (o is Component c)
            {
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Transform))
                {
                    DestroyComponent(c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            go.transform.destroyed = true;
            go.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            if (c.live)
            {
                c.live = false;
                SendLifeMessage(c, "OnDisable");
            }
            if (c.awoken)
            {
                SendLifeMessage(c, "OnDestroy");
            }
            c.destroyed = true;
            StopCoroutines(c);
            invokes.RemoveAll(i => i.owner == c);
        }
    }
}
