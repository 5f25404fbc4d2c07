// Stand-in for the Unity engine's runtime: Input, Time, Screen, GUI, Event, Debug and SceneManager
// with the members that the game's scripts call, and Host, the engine's part for whoever runs the
// scripts (the start in example/ and the tests): the frame step, the scene's [SerializeField]
// values, the buttons and axes, and what GUI drew. Contacts are sent by the host with
// GameObject.SendMessage, as the engine's physics would; there is no physics and no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<string> s_pressed = new HashSet<string>();
        static HashSet<string> s_down = new HashSet<string>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName)
        {
            return s_down.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            return s_axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>
        /// Host: the button is down in the next frame only.
        /// </summary>
        public static void Press(string buttonName)
        {
            s_pressed.Add(buttonName);
        }

        /// <summary>
        /// Host: the axis holds this value until it is set again.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            s_axes[axisName] = value;
        }

        internal static void NextFrame()
        {
            s_down = s_pressed;
            s_pressed = new HashSet<string>();
        }

        internal static void Reset()
        {
            s_pressed.Clear();
            s_down.Clear();
            s_axes.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1024; }
        }

        public static int height
        {
            get { return 768; }
        }
    }

    public static class GUI
    {
        public static int depth;
        public static Color color;

        /// <summary>
        /// Host: each texture drawn in the last frame, with the alpha it was drawn at.
        /// </summary>
        public static readonly List<(Texture2D texture, float alpha)> drawn = new List<(Texture2D, float)>();

        public static void DrawTexture(Rect position, Texture2D image)
        {
            drawn.Add((image, color.a));
        }
    }

    public enum EventType
    {
        Repaint
    }

    /// <summary>
    /// The GUI event that OnGUI is handling; the host sends one repaint a frame.
    /// </summary>
    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Host
    {
        internal record Invocation(MonoBehaviour target, string methodName, float time);

        internal static readonly List<Invocation> s_invokes = new List<Invocation>();

        /// <summary>
        /// An empty scene at time 0, with no buttons down.
        /// </summary>
        public static void Reset()
        {
            ClearScene();
            SceneManagement.SceneManager.Reset();
            Input.Reset();
            GUI.drawn.Clear();
            Time.time = 0;
        }

        internal static void ClearScene()
        {
            GameObject.s_scene.Clear();
            s_invokes.Clear();
        }

        /// <summary>
        /// One frame: Start on what has not started, then FixedUpdate (unless the frame has no
        /// physics step), Update, the Invokes that are due, LateUpdate and OnGUI, over active objects
        /// and enabled behaviours; a scene load asked for in the frame happens at its end.
        /// </summary>
        public static void Step(float deltaTime, bool physicsStep = true)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.m_hasStarted && IsLive(behaviour))
                {
                    behaviour.m_hasStarted = true;
                    behaviour.Call("Start");
                }
            }
            if (physicsStep)
                Send("FixedUpdate");
            Send("Update");
            foreach (Invocation invocation in s_invokes.Where(i => i.time <= Time.time).ToList())
            {
                s_invokes.Remove(invocation);
                invocation.target.Call(invocation.methodName);
            }
            Send("LateUpdate");
            GUI.drawn.Clear();
            Event.current = new Event { type = EventType.Repaint };
            foreach (MonoBehaviour behaviour in Live())
            {
                // Each OnGUI starts opaque; the scripts set only the alpha.
                GUI.color = new Color { a = 1 };
                if (IsLive(behaviour))
                    behaviour.Call("OnGUI");
            }
            SceneManagement.SceneManager.EndOfFrame();
        }

        static void Send(string methodName)
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                if (IsLive(behaviour))
                    behaviour.Call(methodName);
            }
        }

        static List<MonoBehaviour> Live()
        {
            return GameObject.s_scene.SelectMany(go => go.m_components).OfType<MonoBehaviour>().Where(IsLive).ToList();
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeSelf;
        }

        /// <summary>
        /// Sets a field by name, private and [SerializeField] ones included, as a scene file would.
        /// </summary>
        public static T Set<T>(this T component, string fieldName, object value) where T : Component
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(fieldName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    field.SetValue(component, value);
                    return component;
                }
            }
            throw new MissingFieldException(component.GetType().Name, fieldName);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static string s_pending;

        /// <summary>
        /// Host: the name of the scene loaded last.
        /// </summary>
        public static string activeScene { get; private set; }

        /// <summary>
        /// Host: what builds the scene of that name.
        /// </summary>
        public static void Register(string sceneName, Action build)
        {
            s_scenes[sceneName] = build;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            if (s_scenes.ContainsKey(sceneName))
                s_pending = sceneName;
            else
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered");
        }

        internal static void EndOfFrame()
        {
            if (s_pending == null)
                return;
            activeScene = s_pending;
            s_pending = null;
            Host.ClearScene();
            s_scenes[activeScene]();
        }

        internal static void Reset()
        {
            s_pending = null;
            activeScene = null;
        }
    }
}
