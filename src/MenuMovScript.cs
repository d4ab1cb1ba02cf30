/*
 * Keeps a button highlighted: when this object is deselected, the event system's currently
 * selected object has its Button state cleared and is then selected again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MenuMovScript : MonoBehaviour, IDeselectHandler {

    public void OnDeselect(BaseEventData data)
    {
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().OnDeselect(null);
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().Select();
    }

    /// <summary>
    /// Does the same re-selection as OnDeselect, but starts from the Button's select state.
    /// </summary>
    public void OnSelect(BaseEventData data)
    {
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().OnSelect(null);
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().Select();
    }
}
