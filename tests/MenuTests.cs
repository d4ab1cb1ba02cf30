/*
 * Checks the menu scripts by calling their button methods and pressing keys. The tests cover panel
 * switching with one EventSystem per panel, reselection of a deselected button, pausing and its
 * time scale, and the cinematic that loads the next scene. Loads and quitting are read back from
 * Host.Loaded and Host.QuitRequested.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static FatherLevel;

public class MenuTests
{
    public MenuTests() => Scene.New();

    /// <summary>
    /// Each panel gets its own EventSystem, so a test can check which one is enabled and current.
    /// </summary>
    static EventSystem Events(bool enabled) => Make("EventSystem", 0, 0).Add<EventSystem>(e => e.enabled = enabled);

    static GameObject Panel(string name, bool active = false)
    {
        GameObject panel = Make(name, 0, 0);
        panel.SetActive(active);
        return panel;
    }

    /// <summary>
    /// Panels and event systems are listed in the same order: principal 0, options 1, credits 2,
    /// settings 3, audio 4, exit 5. Each step presses a button and expects only the panel and
    /// EventSystem at its index to be on, with that EventSystem current. Moving back and forth
    /// therefore never leaves two of either active. CargarNivelPadre then loads scene 2 after one
    /// step, and ExitGame asks the host to quit.
    /// </summary>
    [Fact]
    public void EachPanelButtonShowsOnlyItsPanelAndEventSystemAndTheOthersLoadOrQuit()
    {
        MenuScript m = Make("Menu", 0, 0).Add<MenuScript>(s =>
        {
            s.MenuPrincipal = Panel("Principal", true); s.EventSMenuPrincipal = Events(true);
            s.MenuOptions = Panel("Opciones"); s.EventSMenuOptions = Events(false);
            s.MenuCreditos = Panel("Creditos"); s.EventSMenuCreditos = Events(false);
            s.MenuSettings = Panel("Ajustes"); s.EventSMenuSettings = Events(false);
            s.MenuAudio = Panel("Audio"); s.EventSMenuAudio = Events(false);
            s.MenuExit = Panel("Salir"); s.EventSMenuExit = Events(false);
        });
        Scene.Run(1);
        GameObject[] panels = { m.MenuPrincipal, m.MenuOptions, m.MenuCreditos, m.MenuSettings, m.MenuAudio, m.MenuExit };
        EventSystem[] events = { m.EventSMenuPrincipal, m.EventSMenuOptions, m.EventSMenuCreditos, m.EventSMenuSettings, m.EventSMenuAudio, m.EventSMenuExit };
        (System.Action button, int shown)[] steps =
        {
            (m.OptionsSelect, 1), (m.SettingsSelect, 3), (m.AudioSettingsSelect, 4), (m.SettingsSelect, 3), (m.OptionsSelect, 1),
            (m.CreditosSelect, 2), (m.OptionsSelect, 1), (m.MenuPrincipalSelect, 0), (m.ExitSelect, 5), (m.MenuPrincipalSelect, 0),
        };
        foreach ((System.Action button, int shown) in steps)
        {
            button();
            Assert.Equal(panels.Select((_, i) => i == shown), panels.Select(p => p.activeSelf));
            Assert.Equal(events.Select((_, i) => i == shown), events.Select(e => e.enabled));
            Assert.Same(events[shown], EventSystem.current);
        }
        m.CargarNivelPadre();
        Scene.Run(1);
        Assert.Equal(new[] { 2 }, Host.Loaded);
        m.ExitGame();
        Assert.True(Host.QuitRequested);
    }

    /// <summary>
    /// MenuMovScript sits on the first button only. Selecting the second clears the first one's
    /// selected state after one step. Selecting the first and then clearing the EventSystem's
    /// selection leaves the first button selected and current again after one step.
    /// </summary>
    [Fact]
    public void ADeselectedMenuButtonIsClearedAsTheSelectionMovesAndSelectedAgainWhenNothingElseIs()
    {
        EventSystem events = Events(true);
        Button first = Make("Jugar", 0, 0).Add<Button>(), second = Make("Opciones", 0, 0).Add<Button>();
        first.gameObject.Add<MenuMovScript>();
        Scene.Run(1);
        first.Select();
        Assert.True(first.selected);
        second.Select();
        Scene.Run(1);
        Assert.False(first.selected);
        Assert.True(second.selected);
        Assert.Same(second.gameObject, events.currentSelectedGameObject);
        first.Select();
        events.SetSelectedGameObject(null);
        Scene.Run(1);
        Assert.True(first.selected);
        Assert.Same(first.gameObject, events.currentSelectedGameObject);
    }

    /// <summary>
    /// escape shows the canvas, sets gamePaused, selects firstSelectedGameObject and sets timeScale
    /// to 0.00001 rather than 0. A second escape resumes at 1, and left alt, which Unity's default
    /// input settings bind to Fire2, pauses too. ExitToMenuSelect and MenuPrincipalPauseSelect swap
    /// the two pause panels along with their EventSystems, and StopPause resumes. VolverMenu,
    /// called while paused, restores timeScale 1 and loads scene 1.
    /// </summary>
    [Fact]
    public void EscapeOrFire2PausesAndSelectsTheFirstButtonAndAgainOrStopPauseResumes()
    {
        GameObject canvas = Panel("CanvasPausa");
        Button resume = Make("Continuar", 0, 0).Add<Button>();
        EventSystem events = Events(true);
        events.firstSelectedGameObject = resume.gameObject;
        GameObject pause = Make("Pausa", 0, 0);
        PauseMenu p = pause.Add<PauseMenu>(s => s.CanvasPaus = canvas);
        MenuScript m = pause.Add<MenuScript>(s =>
        {
            s.CanvasPaus = canvas;
            s.MenuPrincipalPause = Panel("PausaPrincipal", true); s.EventMenuPrincipalPause = events;
            s.MenuExitToMenu = Panel("SalirAlMenu"); s.EventMenuExitToMenu = Events(false);
        });
        Scene.Run(1);
        Scene.Press("escape");
        Assert.True(canvas.activeSelf && p.gamePaused);
        Assert.Same(resume.gameObject, events.currentSelectedGameObject);
        Assert.Equal(0.00001f, Time.timeScale);
        Scene.Press("escape");
        Assert.False(canvas.activeSelf || p.gamePaused);
        Assert.Equal(1, Time.timeScale);
        Scene.Press("left alt");
        Assert.True(canvas.activeSelf);
        m.ExitToMenuSelect();
        Assert.True(m.MenuExitToMenu.activeSelf && !m.MenuPrincipalPause.activeSelf && m.EventMenuExitToMenu.enabled && !m.EventMenuPrincipalPause.enabled);
        m.MenuPrincipalPauseSelect();
        Assert.True(!m.MenuExitToMenu.activeSelf && m.MenuPrincipalPause.activeSelf && !m.EventMenuExitToMenu.enabled && m.EventMenuPrincipalPause.enabled);
        m.StopPause();
        Assert.False(canvas.activeSelf || p.gamePaused);
        Assert.Equal(1, Time.timeScale);
        Scene.Press("escape");
        Assert.True(p.gamePaused);
        m.VolverMenu();
        Scene.Run(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { 1 }, Host.Loaded);
    }

    /// <summary>
    /// The movie has a duration of 2 and its own clip. Within five steps it is the material's
    /// texture, its clip is in the AudioSource and playing, and nothing has loaded. Either a space
    /// press or 100 more steps stops the sound and loads scene 3.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheMovieShowsWithItsSoundAndAnyKeyOrItsEndLoadsScene3(bool key)
    {
        GameObject screen = Make("Pantalla", 0, 0);
        AudioSource audio = screen.Add<AudioSource>();
        SpriteRenderer renderer = screen.Add<SpriteRenderer>();
        MovieTexture movie = new MovieTexture { duration = 2, audioClip = new AudioClip() };
        screen.Add<CinematicaScript>(c => c.movie = movie);
        Scene.Run(5);
        Assert.Same(movie, renderer.material.mainTexture);
        Assert.Same(movie.audioClip, audio.clip);
        Assert.True(audio.isPlaying);
        Assert.Empty(Host.Loaded);
        if (key) Scene.Run(1, "space");
        else Scene.Run(100);
        Assert.False(audio.isPlaying);
        Assert.Equal(new[] { 3 }, Host.Loaded);
    }
}
