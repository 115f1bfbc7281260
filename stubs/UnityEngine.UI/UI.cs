// Stand-in for UnityEngine.UI: plain holders of their state. Button.onClick, Toggle and Slider
// onValueChanged run their listeners when the value changes, as a tap or a drag would.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
        public bool isMaskingGraphic { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
        /// <summary>
        /// Does nothing here, while Unity's SetNativeSize resizes the RectTransform to the sprite's
        /// pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleGroup group { get; set; }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (value && group != null) group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle t in Object.FindObjectsOfType<Toggle>()) if (t != toggle && t.group == this) t.isOn = false;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float v;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get => v;
            set
            {
                // Always clamped to 0..1, while Unity's Slider clamps to its minValue and
                // maxValue, which this stub does not have.
                float clamped = Mathf.Clamp01(value);
                if (clamped == v) return;
                v = clamped;
                onValueChanged.Invoke(v);
            }
        }
    }
}
