// Stand-in for the Unity player, the program that loads a game's scenes and runs their scripts.
// A scene is built by a registered builder instead of a scene file. Frames run with fixed time
// steps; between frames the host can press a key, click a button or list what is on screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Call> calls = new List<Call>();
        static readonly List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string next;

        class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
            public bool done;
        }

        public static string Scene { get; private set; }
        public static bool HasQuit { get; set; }

        public static void Register(string scene, Action build) => builders[scene] = build;

        /// <summary>Unloads the current scene, builds the named one and wakes its scripts.</summary>
        public static void Load(string scene)
        {
            foreach (var behaviour in Live())
                Send(behaviour, "OnDisable");
            objects.Clear();
            calls.Clear();
            routines.Clear();
            next = null;
            Scene = scene;
            builders[scene]();
            foreach (var behaviour in Live())
            {
                Send(behaviour, "Awake");
                Send(behaviour, "OnEnable");
            }
            Debug.Log("Scene " + scene + " loaded");
        }

        public static void Frame()
        {
            Time.unscaledDeltaTime = FrameTime;
            Time.unscaledTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Live().Where(b => b.started))
                Send(behaviour, "Update");
            foreach (var call in calls.ToArray().Where(c => !c.done && c.due <= Time.time))
            {
                call.done = call.rate <= 0;
                call.due += call.rate;
                Send(call.target, call.method);
            }
            calls.RemoveAll(c => c.done);
            foreach (var waiting in routines.ToArray().Where(r => r.until <= Time.time))
            {
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
            Input.down = null;
            if (next != null)
            {
                // The new scene's first frame runs before anything else can happen in it.
                Load(next);
                Frame();
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
                Frame();
        }

        /// <summary>The key is down during the next frame.</summary>
        public static void Press(KeyCode key) => Input.down = key;

        /// <summary>Clicks the button of the active object so named; false when there is none or it is not interactable.</summary>
        public static bool Click(string name)
        {
            var button = objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
            if (button == null || !button.interactable)
                return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>Lists the active objects, all of them or those under the object so named.</summary>
        public static string Show(string name = null)
        {
            var text = new StringBuilder();
            foreach (var o in objects.Where(o => o.activeInHierarchy && (name == null ? o.transform.parent == null : o.name == name)))
                List(o.transform, "", text);
            return text.ToString();
        }

        static void List(Transform transform, string indent, StringBuilder text)
        {
            var o = transform.gameObject;
            if (!o.activeSelf)
                return;
            text.Append(indent + o.name);
            var label = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            var slider = o.GetComponent<Slider>();
            var button = o.GetComponent<Button>();
            if (label != null)
                text.Append(" \"" + label.text + "\"");
            if (image?.sprite != null)
                text.Append(" sprite " + image.sprite.name);
            if (image != null && image.fillAmount < 1)
                text.Append(" fill " + image.fillAmount.ToString("0.00"));
            if (slider != null)
                text.Append(" " + slider.value + "/" + slider.maxValue);
            if (button != null && !button.interactable)
                text.Append(" (disabled)");
            text.AppendLine();
            for (int i = 0; i < transform.childCount; i++)
                List(transform.GetChild(i), indent + "  ", text);
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float rate) =>
            calls.Add(new Call { target = target, method = method, due = Time.time + delay, rate = rate });

        internal static void Cancel(MonoBehaviour target, string method)
        {
            foreach (var call in calls.Where(c => c.target == target && c.method == method))
                call.done = true;
        }

        /// <summary>Runs a coroutine up to its next yield; a WaitForSeconds holds it for that much scaled time.</summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        static MonoBehaviour[] Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();

        /// <summary>Calls a script's method by name, as Unity calls its messages, even when private.</summary>
        static void Send(MonoBehaviour target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}
