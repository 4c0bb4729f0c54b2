// Stand-in for the game engine (our own code, written from what src/ calls): the UI components.
// They keep their state in serialized fields (nothing is drawn); a Button or Toggle reacts to a
// pointer click that the host delivers only while it is interactable, active and enabled (a Dropdown
// too: it picks the next option).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;

        // A UI element lives on a RectTransform: one is put in place when the object has a plain one.
        public RectTransform rectTransform
        {
            get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Mask : Behaviour
    {
        public bool showMaskGraphic = true;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public ColorBlock colors = new ColorBlock { normalColor = Color.white };

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public bool isOn;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled) isOn = !isOn;
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class OptionData
        {
            public string text;
            OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        [Serializable] public class DropdownEvent : UnityEvent { }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public DropdownEvent onValueChanged = new DropdownEvent();
        [SerializeField] int m_Value;

        // As in the engine, a new value shows in the caption and raises onValueChanged (the engine
        // passes the index, which the game's handlers read from value instead).
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value) return;
                m_Value = value;
                if (captionText != null && value < options.Count) captionText.text = options[value].text;
                onValueChanged.Invoke();
            }
        }

        // A click stands for opening the list and picking the next option.
        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && isActiveAndEnabled && options.Count > 0) value = (m_Value + 1) % options.Count;
        }
    }

    public class Scrollbar : Selectable { }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition, verticalNormalizedPosition;
        public Scrollbar horizontalScrollbar, verticalScrollbar;
    }

    public class GridLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
    }
}
