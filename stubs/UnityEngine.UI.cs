// Stand-in for Unity's UI components (UnityEngine.UI) and UnityEvent: the members the game's
// scripts and the host use, with Unity's clamping of fills and slider values. Nothing is drawn;
// Host.Show lists what would be on screen.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }

        public void SetNativeSize() { }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        float current, max = 1;
        public float minValue;

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value { get => current; set => current = Math.Clamp(value, minValue, max); }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var listener in listeners)
                listener();
        }
    }
}
