// Stand-in for the Unity engine: the UI pieces that the scripts touch, and the event system's
// selection. Nothing is drawn; clicks are the host calling the handlers.
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour { }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        /// <summary>Host side: whether the button shows as selected.</summary>
        public bool selected;

        public void Select() => EventSystems.EventSystem.current.SetSelectedGameObject(gameObject);
        public void OnSelect(EventSystems.BaseEventData eventData) => selected = true;
        public void OnDeselect(EventSystems.BaseEventData eventData) => selected = false;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public interface IDeselectHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public class EventSystem : MonoBehaviour
    {
        /// <summary>The event system enabled last.</summary>
        public static EventSystem current;
        public GameObject firstSelectedGameObject;
        public GameObject currentSelectedGameObject { get; private set; }

        public new bool enabled
        {
            get => base.enabled;
            set { base.enabled = value; if (value) current = this; }
        }

        void Awake()
        {
            if (enabled) current = this;
        }

        /// <summary>The object losing the selection hears OnDeselect before it changes.</summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            if (selected == currentSelectedGameObject) return;
            if (currentSelectedGameObject != null)
                foreach (IDeselectHandler handler in currentSelectedGameObject.components.OfType<IDeselectHandler>().ToList())
                    handler.OnDeselect(new BaseEventData());
            currentSelectedGameObject = selected;
            selected?.GetComponent<UI.Button>()?.OnSelect(null);
        }
    }
}
