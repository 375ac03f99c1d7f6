// Stand-in for the Unity engine (not Unity itself): a GameObject and the scene that holds the live
// ones. An object made with Host.Prefab is a prefab: not in the scene until instantiated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static List<GameObject> s_scene = new List<GameObject>();
        internal List<Component> m_components = new List<Component>();
        internal bool m_inScene;

        public Transform transform { get; private set; }

        public GameObject(string name)
            : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_inScene = inScene;
            if (inScene)
            {
                s_scene.Add(this);
            }
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name)
        {
            // In this stub, the whole name is compared against every object in the scene, and
            // whether the object is active is never checked. Unity's GameObject.Find returns only
            // active objects, and it reads a name that contains slashes as a path.
            return s_scene.Find((g) => g.name == name);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the components that the type requires first; Awake runs at once in the scene.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (null == GetComponent(required.m_type))
                {
                    AddComponent(required.m_type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_components.Add(component);
            if (m_inScene)
            {
                Host.Call(component, "Awake");
            }
            return component;
        }

        public Component GetComponent(Type type)
        {
            return m_components.Find((c) => type.IsInstanceOfType(c));
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in m_components.ToArray())
            {
                Host.Call(c, methodName);
            }
        }

        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name, false);
            // The clone keeps its own new Transform; every other component is copied field by field.
            for (int i = 1; i < m_components.Count; ++i)
            {
                Component copy = m_components[i].Copy();
                copy.gameObject = clone;
                clone.m_components.Add(copy);
            }
            clone.m_inScene = true;
            s_scene.Add(clone);
            foreach (Component c in clone.m_components)
            {
                Host.Call(c, "Awake");
            }
            return clone;
        }

        internal void DestroyNow()
        {
            if (m_destroyed)
            {
                return;
            }
            m_destroyed = true;
            foreach (Transform child in transform.m_children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in m_components)
            {
                Host.Call(c, "OnDestroy");
                c.m_destroyed = true;
            }
            s_scene.Remove(this);
            transform.parent = null;
        }
    }
}
