/*
 * Keeps a button highlighted: when this object is deselected, the event system's currently
 * selected object has its Button state cleared and is then selected again, unless another object
 * has taken the selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;

public class MenuMovScript : MonoBehaviour, IDeselectHandler {

    public void OnDeselect(BaseEventData data)
    {
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().OnDeselect(null);
        StartCoroutine(SelectAgain(EventSystem.current.currentSelectedGameObject.GetComponent<Button>()));
    }

    /// <summary>
    /// Select does nothing while the EventSystem is changing the selection, so the button is
    /// selected once the change is over, unless another one has taken the selection.
    /// </summary>
    IEnumerator SelectAgain(Button button)
    {
        yield return null;
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            button.Select();
        }
    }

    /// <summary>
    /// Re-selects the selected object at once, starting from the Button's select state.
    /// </summary>
    public void OnSelect(BaseEventData data)
    {
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().OnSelect(null);
        EventSystem.current.currentSelectedGameObject.GetComponent<Button>().Select();
    }
}
