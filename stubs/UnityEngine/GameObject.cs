// Stand-in for UnityEngine.GameObject: components, activation, Find, SendMessage, blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each object owns its Transform from construction and keeps its components in attach order,
    /// so GetComponent returns the first live match. Attaching a MonoBehaviour also registers it
    /// with Engine's frame loop.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool placeholder;
        internal bool asset;
        internal bool activeFlag = true;
        private readonly Transform transformComponent;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            Engine.AddRoot(this);
        }

        internal GameObject(string name, bool placeholder)
        {
            this.name = name;
            this.placeholder = placeholder;
            transformComponent = new Transform();
            Attach(transformComponent);
        }

        public Transform transform { get { return transformComponent; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf
        {
            get { return activeFlag; }
            internal set { activeFlag = value; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transformComponent.parentTransform;
                if (!activeFlag || destroyed)
                {
                    return false;
                }
                return parent == null ? !asset : parent.gameObject.activeInHierarchy;
            }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeFlag == value || destroyed)
            {
                return;
            }
            activeFlag = value;
            Engine.Refresh(this);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                Engine.behaviours.Add(mb);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return AddComponent(componentType, 0);
        }

        internal Component AddComponent(Type componentType, int depth)
        {
            if (componentType == typeof(Transform))
            {
                return transformComponent;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            Engine.FillSerializedFields(c, depth);
            Engine.Refresh(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            // Unity gives null for a missing component, but a placeholder adds the missing
            // concrete component type and returns it.
            if (placeholder && !destroyed && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type))
            {
                return AddComponent(type, 0);
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            var found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Children are searched whether they are active or not, while Unity's parameterless
        /// GetComponentsInChildren skips inactive ones.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            string path = name.TrimStart('/');
            string[] parts = path.Split('/');
            foreach (GameObject root in Engine.Roots)
            {
                if (!root.activeInHierarchy)
                {
                    continue;
                }
                if (parts.Length > 1)
                {
                    // As in Unity: "a/b" may start below a root, only "/a/b" must start at one.
                    GameObject found = FindActivePath(root, parts[0], path.Substring(parts[0].Length + 1), name.StartsWith("/"));
                    if (found != null)
                    {
                        return found;
                    }
                }
                else
                {
                    GameObject found = FindActive(root, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            // Unity returns null for a name it cannot find, but this stub makes a blank
            // placeholder root named after the first part of the path and builds the rest of the
            // path under it.
            GameObject created = new GameObject(parts[0], true);
            Engine.AddRoot(created);
            GameObject result = parts.Length > 1 ? created.transform.Find(path.Substring(parts[0].Length + 1)).gameObject : created;
            return result;
        }

        private static GameObject FindActivePath(GameObject go, string first, string rest, bool rootOnly)
        {
            if (!go.activeInHierarchy)
            {
                return null;
            }
            Transform t = go.name == first ? go.transform.FindExisting(rest) : null;
            if (t != null && t.gameObject.activeInHierarchy)
            {
                return t.gameObject;
            }
            foreach (Transform child in rootOnly ? new Transform[0] : go.transform.children.ToArray())
            {
                GameObject found = FindActivePath(child.gameObject, first, rest, false);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeInHierarchy)
            {
                return null;
            }
            if (go.name == name)
            {
                return go;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                GameObject found = FindActive(child.gameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed)
                {
                    continue;
                }
                MethodInfo m = Engine.FindMessage(c.GetType(), methodName, value);
                if (m != null)
                {
                    received = true;
                    Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
