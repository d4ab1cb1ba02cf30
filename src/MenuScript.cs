/*
 * Switches between the panels of the main and pause menus. Each button handler shows one panel,
 * hides the panels it can be reached from, and enables only that panel's own EventSystem, so
 * keyboard or pad navigation follows the visible panel. It also loads scenes, quits the game, and
 * ends a pause together with the PauseMenu on the same GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour 
{
	public GameObject CanvasPaus;
	
    public GameObject MenuPrincipal;
    public GameObject MenuOptions;
    public GameObject MenuCreditos;
    public GameObject MenuSettings;
    public GameObject MenuAudio;
    public GameObject MenuExit;
    public GameObject MenuExitToMenu;
    public GameObject MenuPrincipalPause;

    public EventSystem EventSMenuPrincipal;
    public EventSystem EventSMenuOptions;
    public EventSystem EventSMenuCreditos;
    public EventSystem EventSMenuSettings;
    public EventSystem EventSMenuAudio;
    public EventSystem EventSMenuExit;

    public EventSystem EventMenuPrincipalPause;
    public EventSystem EventMenuExitToMenu;

    /// <summary>
    /// Loads scene index 2 and leaves Time.timeScale as it is.
    /// </summary>
    public void CargarNivelPadre()
	{
		SceneManager.LoadScene (2);
	}
	
	public void ExitGame()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Time.timeScale is static and stays set across scene loads, so it is reset to 1 first;
	/// otherwise the near-zero pause scale would carry into scene index 1.
	/// </summary>
	public void VolverMenu()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene(1);
	}

	/// <summary>
	/// Needs a PauseMenu on this same GameObject. Clearing its gamePaused flag keeps its
	/// Escape/Fire2 toggle in step, so the next press pauses again instead of unpausing.
	/// </summary>
	public void StopPause()
	{
		GetComponent<PauseMenu>().gamePaused = false;
		Time.timeScale = 1;
		CanvasPaus.SetActive (false);
	}

    /// <summary>
    /// Returns from either the options panel or the exit panel; both are hidden, so whichever one
    /// was open is closed.
    /// </summary>
    public void MenuPrincipalSelect()
    {
        MenuPrincipal.SetActive(true);
        MenuOptions.SetActive(false);
        MenuExit.SetActive(false);

        EventSMenuExit.enabled = false;
        EventSMenuOptions.enabled = false;
        EventSMenuPrincipal.enabled = true;
    }

    /// <summary>
    /// Opens options from the main menu, or returns to it from settings or credits.
    /// </summary>
    public void OptionsSelect()
    {
        MenuSettings.SetActive(false);
        MenuCreditos.SetActive(false);
        MenuPrincipal.SetActive(false);
        MenuOptions.SetActive(true);

        EventSMenuSettings.enabled = false;
        EventSMenuCreditos.enabled = false;
        EventSMenuPrincipal.enabled = false;
        EventSMenuOptions.enabled = true;
    }

    public void SettingsSelect()
    {
        MenuAudio.SetActive(false);
        MenuOptions.SetActive(false);
        MenuSettings.SetActive(true);

        EventSMenuAudio.enabled = false;
        EventSMenuOptions.enabled = false;
        EventSMenuSettings.enabled = true;
    }

    public void CreditosSelect()
    {
        MenuOptions.SetActive(false);
        MenuCreditos.SetActive(true);

        EventSMenuOptions.enabled = false;
        EventSMenuCreditos.enabled = true;
    }

    public void ExitSelect()
    {
        MenuPrincipal.SetActive(false);
        MenuExit.SetActive(true);

        EventSMenuPrincipal.enabled = false;
        EventSMenuExit.enabled = true;
    }

    public void AudioSettingsSelect()
    {
        MenuSettings.SetActive(false);
        MenuAudio.SetActive(true);

        EventSMenuSettings.enabled = false;
        EventSMenuAudio.enabled = true;
    }

    /// <summary>
    /// Works as a pair with MenuPrincipalPauseSelect: the two swap the pause panel and the
    /// exit-to-menu panel along with their EventSystems.
    /// </summary>
    public void ExitToMenuSelect()
    {
        MenuPrincipalPause.SetActive(false);
        MenuExitToMenu.SetActive(true);

        EventMenuPrincipalPause.enabled = false;
        EventMenuExitToMenu.enabled = true;
    }

    public void MenuPrincipalPauseSelect()
    {
        MenuExitToMenu.SetActive(false);
        MenuPrincipalPause.SetActive(true);

        EventMenuExitToMenu.enabled = false;
        EventMenuPrincipalPause.enabled = true;
    }
}
