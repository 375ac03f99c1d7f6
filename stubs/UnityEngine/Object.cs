// Stand-in for the Unity engine (not Unity itself): scene objects and components, only the
// members that the game's scripts call, run the way the engine runs them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.m_destroyed;
            bool bNull = ReferenceEquals(b, null) || b.m_destroyed;
            return (aNull || bNull) ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Clones the GameObject (or a component's GameObject) with all its components into the
        /// scene, calling Awake on each; returns the clone of what was given.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Component component = original as Component;
            GameObject source = ReferenceEquals(component, null) ? original as GameObject : component.gameObject;
            GameObject clone = source.Clone();
            return (T)(object)(ReferenceEquals(component, null) ? clone : clone.m_components[source.m_components.IndexOf(component)]);
        }

        /// <summary>
        /// The game destroys whole GameObjects: OnDestroy runs and its children go with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).DestroyNow();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // The stand-in has a single scene and loads no other, so nothing is ever unloaded.
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;
    }

    public class Transform : Component
    {
        internal List<Transform> m_children = new List<Transform>();
        Transform m_parent;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (!ReferenceEquals(m_parent, null))
                {
                    m_parent.m_children.Remove(this);
                }
                m_parent = value;
                if (!ReferenceEquals(value, null))
                {
                    value.m_children.Add(this);
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_type;

        public RequireComponent(Type requiredComponent)
        {
            m_type = requiredComponent;
        }
    }
}
