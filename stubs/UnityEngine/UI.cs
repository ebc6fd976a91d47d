// Stand-in for the Unity engine: UnityEvents and the uGUI components (graphics, selectables, buttons, scroll rects).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public class UnityEvent
    {
        List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => m_Calls.Add(call);
        public void Invoke() { foreach (var call in m_Calls.ToArray()) call(); }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var call in m_Calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic
    {
        float m_FillAmount = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, ISelectHandler, IDeselectHandler
    {
        bool m_Interactable = true;
        public bool interactable
        {
            get => m_Interactable;
            set
            {
                m_Interactable = value;
                if (!value && EventSystem.current is { } es && es.currentSelectedGameObject == gameObject) es.SetSelectedGameObject(null);
            }
        }
        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es is null || es.alreadySelecting) return;
            es.SetSelectedGameObject(gameObject);
        }
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // Any pointer button selects here; Unity's Selectable reacts only to the left button.
            if (interactable && EventSystem.current is { } es) es.SetSelectedGameObject(gameObject);
        }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// Any pointer button clicks here; Unity's Button responds only to the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) => Press();
        public virtual void OnSubmit(BaseEventData eventData) => Press();
        void Press()
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    // Dragging moves the content with the pointer: the normalized position falls by delta / (content size - view size).
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        Vector2 m_Position;
        public RectTransform content;
        public RectTransform viewport;
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition
        {
            get => m_Position;
            set
            {
                var p = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
                if (p.x == m_Position.x && p.y == m_Position.y) return;
                m_Position = p;
                onValueChanged.Invoke(p);
            }
        }
        public float horizontalNormalizedPosition
        {
            get => m_Position.x;
            set => normalizedPosition = new Vector2(value, m_Position.y);
        }

        public virtual void OnBeginDrag(PointerEventData eventData) => velocity = Vector2.zero;
        public virtual void OnDrag(PointerEventData eventData)
        {
            var view = viewport ? viewport : (RectTransform)transform;
            var size = content ? content.sizeDelta - view.sizeDelta : Vector2.zero;
            var p = m_Position;
            if (size.x > 0f) p.x -= eventData.delta.x / size.x;
            if (size.y > 0f) p.y -= eventData.delta.y / size.y;
            // Velocity is only recorded; nothing here moves the content after the drag ends,
            // unlike Unity's inertia.
            velocity = eventData.delta / Time.unscaledDeltaTime;
            normalizedPosition = p;
        }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
