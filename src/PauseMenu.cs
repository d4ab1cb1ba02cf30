/*
 * Escape or the Fire2 button toggles pause, tracked by gamePaused. Pausing shows the pause canvas
 * and sets Time.timeScale near zero; unpausing hides the canvas and sets it back to 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour 
{
	public bool gamePaused;
	public GameObject CanvasPaus;
    public EventSystem actual;
    
    void Awake()
	{
		gamePaused = false;
	}

	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Fire2")) 
		{
			if(gamePaused)
			{
				Time.timeScale = 1;
				gamePaused = false;
				CanvasPaus.SetActive(false);
			}
			else if(!gamePaused)
			{
				CanvasPaus.SetActive(true);
                // Gives pad navigation a starting button.
                EventSystem.current.firstSelectedGameObject.GetComponent<Button>().Select();
                Time.timeScale = 0.00001f;
				gamePaused = true;
			}
		}
	}
}
