// Stand-in for Unity's UI components (UnityEngine.UI, UnityEngine.Events): plain data with the members
// the scripts call; a Button's onClick runs its listeners when invoked.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        /// <summary>Clamped to 0..1, as Unity does.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        float v;
        public float minValue = 0, maxValue = 1;
        /// <summary>
        /// Clamps to minValue..maxValue as Unity does, but a change fires no onValueChanged event.
        /// </summary>
        public float value { get => v; set => v = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Scrollbar : Selectable
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }
}
