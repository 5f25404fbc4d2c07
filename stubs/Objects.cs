// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the script attributes. Only the members that the game's scripts call,
// plus what the host (Host.cs) needs to run them. No physics and no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString()
        {
            return name;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type m_type;

        public RequireComponent(Type type)
        {
            m_type = type;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The objects of the scene that is loaded now.
        /// </summary>
        internal static readonly List<GameObject> s_scene = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            s_scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return s_scene.FirstOrDefault(go => go.activeSelf && go.name == name);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            // What [RequireComponent] names is added first, unless the object has it already.
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!m_components.Any(required.m_type.IsInstanceOfType))
                    AddComponent(required.m_type);
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method on every component that has it, private ones included.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in m_components.ToList())
                component.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Calls the named method as the engine calls a message: private ones and those of base
        /// classes too, with as many of the arguments as it takes.
        /// </summary>
        internal void Call(string methodName, params object[] args)
        {
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    int count = method.GetParameters().Length;
                    if (method.Name != methodName || count > args.Length)
                        continue;
                    try
                    {
                        method.Invoke(this, args.Take(count).ToArray());
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_hasStarted;

        public void Invoke(string methodName, float time)
        {
            Host.s_invokes.Add(new Host.Invocation(this, methodName, Time.time + time));
        }
    }

    /// <summary>
    /// A child keeps its offset from its parent and so moves with it; the parent's scale and
    /// rotation are not applied.
    /// </summary>
    public class Transform : Component
    {
        Transform m_parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        /// <summary>
        /// Setting it keeps the world position.
        /// </summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Vector3 world = position;
                m_parent = value;
                position = world;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation.eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }
}
