// Stand-in for the Unity engine: the EventSystem, its handler interfaces, and the pointer events the host sends as Unity's input module would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    public class BaseEventData
    {
        /// <summary>
        /// The event system argument is dropped, so the data keeps no link to it, unlike Unity's
        /// BaseEventData.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 delta { get; set; }
    }

    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        [NonSerialized] GameObject m_Selected;
        [NonSerialized] bool m_Selecting;

        public static EventSystem current => s_Systems.Count > 0 ? s_Systems[0] : null;
        public GameObject currentSelectedGameObject => m_Selected;
        public bool alreadySelecting => m_Selecting;

        public void SetSelectedGameObject(GameObject selected)
        {
            if (m_Selecting) { Debug.LogError("Attempting to select " + selected + "while already selecting an object."); return; }
            m_Selecting = true;
            try
            {
                if (selected == m_Selected) return;
                var data = new BaseEventData(this);
                Engine.Execute<IDeselectHandler>(m_Selected, h => h.OnDeselect(data));
                m_Selected = selected;
                Engine.Execute<ISelectHandler>(selected, h => h.OnSelect(data));
            }
            finally { m_Selecting = false; }
        }

        internal override void EngineEnable() => s_Systems.Add(this);
        internal override void EngineDisable() => s_Systems.Remove(this);
        internal static void Clear() => s_Systems.Clear();
    }
}

namespace UnityEngine
{
    public static partial class Engine
    {
        // Each pointer event moves the mouse; down and click also press its left button for the next frame.
        // As with Unity's raycasts, an inactive object is never hit (exit still reaches the active parents).
        static PointerEventData Pointer(bool press)
        {
            pointerMoves++;
            mousePosition = new Vector3(pointerMoves, pointerMoves, 0f);
            mousePressed |= press;
            return new PointerEventData(EventSystem.current);
        }
        static PointerEventData Hit(GameObject go, bool press)
        {
            var data = Pointer(press);
            return go.activeInHierarchy ? data : null;
        }

        public static void PointerEnter(GameObject go)
        {
            if (Hit(go, false) is not { } data) return;
            for (var t = go.transform; t is not null; t = t.parentT) Execute<IPointerEnterHandler>(t.gameObject, h => h.OnPointerEnter(data));
        }
        public static void PointerExit(GameObject go)
        {
            var data = Pointer(false);
            for (var t = go.transform; t is not null; t = t.parentT) Execute<IPointerExitHandler>(t.gameObject, h => h.OnPointerExit(data));
        }
        public static void PointerDown(GameObject go)
        {
            if (Hit(go, true) is not { } data) return;
            var es = EventSystem.current;
            // Pressing anything but the selection clears it; a pressed Selectable then selects itself.
            if (es && Handler<ISelectHandler>(go) != es.currentSelectedGameObject) es.SetSelectedGameObject(null);
            // In this stub, a press with no down handler in the chain reaches no one, while Unity
            // then treats the nearest click handler as the pressed object.
            Execute<IPointerDownHandler>(Handler<IPointerDownHandler>(go), h => h.OnPointerDown(data));
        }
        public static void PointerUp(GameObject go)
        {
            if (Hit(go, false) is not { } data) return;
            Execute<IPointerUpHandler>(Handler<IPointerUpHandler>(go), h => h.OnPointerUp(data));
        }
        public static void PointerClick(GameObject go)
        {
            if (Hit(go, true) is not { } data) return;
            // The click is sent on its own, whether or not a press came first; Unity sends it on
            // release, and only when the same click handler received the press.
            Execute<IPointerClickHandler>(Handler<IPointerClickHandler>(go), h => h.OnPointerClick(data));
        }
        public static void Tap(GameObject go)
        {
            PointerEnter(go);
            PointerDown(go);
            PointerUp(go);
            PointerClick(go);
        }
        public static void Drag(GameObject go, Vector2 delta)
        {
            if (Hit(go, false) is not { } data) return;
            data.delta = delta;
            var target = Handler<IDragHandler>(go);
            // Begin, drag and end all fire together with no drag threshold, while Unity starts a
            // drag only after the pointer moves past the event system's threshold, and it spreads
            // the drag over later frames.
            Execute<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
            Execute<IDragHandler>(target, h => h.OnDrag(data));
            Execute<IEndDragHandler>(target, h => h.OnEndDrag(data));
        }

        internal static void Execute<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            if (go is null || go.destroyed) return;
            foreach (var h in go.components.Where(c => c is T && Receives(c)).ToList())
            {
                try { call(h as T); }
                catch (Exception e) { LogException(e); }
            }
        }
        static GameObject Handler<T>(GameObject go)
        {
            for (var t = go.transform; t is not null; t = t.parentT)
                if (t.gameObject.components.Any(c => c is T && Receives(c))) return t.gameObject;
            return null;
        }
        static bool Receives(Component c) => !c.destroyed && (c is not Behaviour b || b.isActiveAndEnabled);
    }
}
