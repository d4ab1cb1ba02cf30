/*
 * Plays one-shot sound effects requested through static flags. Another script sets a boolsound
 * flag to true, and on the next Update this component plays the matching clip with
 * AudioSource.PlayClipAtPoint and clears the flag. The flags are the only shared state, so any
 * script can ask for a sound without a reference to this object, but requests stay raised until an
 * active instance runs Update. Most clips play at the Player's position; the sparks clip plays at
 * Chispa's position instead. Awake clears part of the flags, and OnnOff gates the whole dispatch.
 */
using UnityEngine;

/// <summary>
/// Each flag is a boolean, not a counter, so several requests for the same sound within one frame
/// collapse into a single playback.
/// </summary>
public class SoundMusic : MonoBehaviour
{
    //Booleans
    public static bool boolsoundRomperCristal;
    public static bool boolsoundMoverPalanca;
    public static bool boolsoundRomperCandado;
    public static bool boolsoundMuerte;
    public static bool boolsoundEscaleraDestruir;
    public static bool boolsoundMoverPlataforma;
    public static bool boolsoundAbrirPuertaEnemigo;
    public static bool boolsoundCaidaSuave;
    public static bool boolsoundCaidaFuerte;
    public static bool boolsoundCuchillo;
    public static bool boolsoundPalanca;
    public static bool boolsoundCogerItem;
    public static bool boolsoundDerrumbeSuelo;
    public static bool boolsoundDisparo;
    public static bool boolsoundEnemigoCayendo;
    public static bool boolsoundEnemigoRecibiendoDano;
    public static bool boolsoundSaltoSuaveVoz;
    public static bool boolsoundSaltoFuerteVoz;
    public static bool boolsoundEnemigoGolpeaPuerta;
    public static bool boolsoundDanoCaida;
    public static bool boolsoundAbrirPuertaMetalica;
    public static bool boolsoundAleteo;
    public static bool boolsoundChispas;
    public static bool boolsoundEnemigoEnfurecido;
    public static bool boolsoundEnemigosEnfurecidos;
    //GameObject
    public GameObject Player;
    /// <summary>
    /// Used only as the position of the sparks sound; every other clip plays at the Player's
    /// position, so this needs a value whenever boolsoundChispas can be raised.
    /// </summary>
    public GameObject Chispa;
    //Sounds
    public AudioSource Music;
    /// <summary>
    /// Each clip pairs with the flag that has the same suffix, except FXCuchilloClavado, which goes
    /// with boolsoundCuchillo, and FXPalancaGolpe, which goes with boolsoundPalanca, as wired in
    /// Update.
    /// </summary>
    public AudioClip FXRomperCristal;
    public AudioClip FXMoverPalanca;
    public AudioClip FXRomperCandado;
    public AudioClip FXMuerte;
    public AudioClip FXEscaleraDestruir;
    public AudioClip FXMoverPlataforma;
    public AudioClip FXAbrirPuertaEnemigo;
    public AudioClip FXCaidaSuave;
    public AudioClip FXCaidaFuerte;
    public AudioClip FXCuchilloClavado;
    public AudioClip FXPalancaGolpe;
    public AudioClip FXCogerItem;
    public AudioClip FXDerrumbeSuelo;
    public AudioClip FXDisparo;
    public AudioClip FXEnemigoCayendo;
    public AudioClip FXEnemigoRecibiendoDano;
    public AudioClip FXSaltoSuaveVoz;
    public AudioClip FXSaltoFuerteVoz;
    public AudioClip FXEnemigoGolpeaPuerta;
    public AudioClip FXDanoCaida;
    public AudioClip FXAbrirPuertaMetalica;
    public AudioClip FXAleteo;
    public AudioClip FXChispas;
    public AudioClip FXEnemigoEnfurecido;
    public AudioClip FXEnemigosEnfurecidos;

    /// <summary>
    /// Master switch for playback. While it is false, Update skips every flag, so raised flags are
    /// not cleared and they play on the first frame it is true again.
    /// </summary>
    private bool OnnOff = true;


    /// <summary>
    /// Definimos los booleanos de sonidos
    /// </summary>
    private void Awake()
    {

        OnnOff = true;

        // Only these seven flags are cleared on Awake. A request for one of them raised before
        // this object awakes is dropped. Because static fields outlive the component, a request
        // for any other sound raised earlier, even in a previous scene, still plays on the first
        // Update.
        boolsoundRomperCristal = false;
        boolsoundMoverPalanca = false;
        boolsoundRomperCandado = false;
        boolsoundMuerte = false;
        boolsoundEscaleraDestruir = false;
        boolsoundMoverPlataforma = false;
        boolsoundAbrirPuertaEnemigo = false;
    }

    /// <summary>
    /// Runs once per frame and checks the flags in a fixed order; different sounds raised in the
    /// same frame all start in that frame, each on its own temporary source.
    /// </summary>
    void Update()
    {
        //Si en función de los booleanos ejecutamos alguno de los 
        //clips de audio que queremos que se esté ejecutando en ese momento
        //Para ello se ha creado una carpeta Sonidos con los audios en sí y una
        //Seríe de listas con el nombre de cada audio para que se pueda ejecutar.
        //Todo desde la ventana de unity con el booleano correspondiente a su clip.
        //Recordar que hay clips de audio que se ejecutan siempre en unos determinados
        //Elementos de la escena en función de las acciones que se crean en los diferentes
        //instrumentos de salto, movimientos o caidas al suelo.
        //Para ello siempre se encuentra añadido un script en cada elemento que
        //es el encargado de dar el permiso siempre y cuando sea cercano al 
        //personaje.(Algunos de ellos no necesitan de esta acción) y además por último
        //la realización de la acción del elemento sobre el personaje.
        if (OnnOff)
        {
            if (boolsoundRomperCristal)
            {
                // PlayClipAtPoint creates a temporary audio source at the given point and removes
                // it when the clip ends, so playback goes on even if the requesting object is
                // destroyed. The position is read in this frame, and the sound does not follow the
                // Player afterwards.
                AudioSource.PlayClipAtPoint(FXRomperCristal, Player.transform.position);
                // Clearing the flag after playing makes each request play once; a script that
                // raises the flag every frame replays the clip every frame.
                boolsoundRomperCristal = false;

            }
            if (boolsoundEscaleraDestruir)
            {
                AudioSource.PlayClipAtPoint(FXEscaleraDestruir, Player.transform.position);
                boolsoundEscaleraDestruir = false;

            }
            if (boolsoundMoverPalanca)
            {
                AudioSource.PlayClipAtPoint(FXMoverPalanca, Player.transform.position);
                boolsoundMoverPalanca = false;

            }
            if (boolsoundMuerte)
            {
                AudioSource.PlayClipAtPoint(FXMuerte, Player.transform.position);
                boolsoundMuerte = false;

            }


            if (boolsoundRomperCandado)
            {
                AudioSource.PlayClipAtPoint(FXRomperCandado, Player.transform.position);
                boolsoundRomperCandado = false;

            }

            // Raised by the moving platform's coroutine when the player starts the platform.
            if (boolsoundMoverPlataforma)
            {
                AudioSource.PlayClipAtPoint(FXMoverPlataforma, Player.transform.position);
                boolsoundMoverPlataforma = false;

            }

            if (boolsoundAbrirPuertaEnemigo)
            {
                AudioSource.PlayClipAtPoint(FXAbrirPuertaEnemigo, Player.transform.position);
                boolsoundAbrirPuertaEnemigo = false;

            }

            if (boolsoundCaidaSuave)
            {
                AudioSource.PlayClipAtPoint(FXCaidaSuave, Player.transform.position);
                boolsoundCaidaSuave = false;

            }

            if (boolsoundCaidaFuerte)
            {
                AudioSource.PlayClipAtPoint(FXCaidaFuerte, Player.transform.position);
                boolsoundCaidaFuerte = false;

            }

            if (boolsoundCuchillo)
            {
                AudioSource.PlayClipAtPoint(FXCuchilloClavado, Player.transform.position);
                boolsoundCuchillo = false;

            }

            if (boolsoundPalanca)
            {
                AudioSource.PlayClipAtPoint(FXPalancaGolpe, Player.transform.position);
                boolsoundPalanca = false;

            }

            if (boolsoundCogerItem)
            {
                AudioSource.PlayClipAtPoint(FXCogerItem, Player.transform.position);
                boolsoundCogerItem = false;

            }

            if (boolsoundDerrumbeSuelo)
            {
                AudioSource.PlayClipAtPoint(FXDerrumbeSuelo, Player.transform.position);
                boolsoundDerrumbeSuelo = false;

            }

            if (boolsoundDisparo)
            {
                AudioSource.PlayClipAtPoint(FXDisparo, Player.transform.position);
                boolsoundDisparo = false;

            }

            if (boolsoundEnemigoCayendo)
            {
                AudioSource.PlayClipAtPoint(FXEnemigoCayendo, Player.transform.position);
                boolsoundEnemigoCayendo = false;

            }

            if (boolsoundEnemigoRecibiendoDano)
            {
                AudioSource.PlayClipAtPoint(FXEnemigoRecibiendoDano, Player.transform.position);
                boolsoundEnemigoRecibiendoDano = false;

            }

            if (boolsoundSaltoSuaveVoz)
            {
                AudioSource.PlayClipAtPoint(FXSaltoSuaveVoz, Player.transform.position);
                boolsoundSaltoSuaveVoz = false;

            }
            if (boolsoundSaltoFuerteVoz)
            {
                AudioSource.PlayClipAtPoint(FXSaltoFuerteVoz, Player.transform.position);
                boolsoundSaltoFuerteVoz = false;

            }
            if (boolsoundEnemigoGolpeaPuerta)
            {
                AudioSource.PlayClipAtPoint(FXEnemigoGolpeaPuerta, Player.transform.position);
                boolsoundEnemigoGolpeaPuerta = false;

            }

            if (boolsoundDanoCaida)
            {
                AudioSource.PlayClipAtPoint(FXDanoCaida, Player.transform.position);
                boolsoundDanoCaida = false;

            }

            if (boolsoundAbrirPuertaMetalica)
            {
                AudioSource.PlayClipAtPoint(FXAbrirPuertaMetalica, Player.transform.position);
                boolsoundAbrirPuertaMetalica = false;

            }


            if (boolsoundChispas)
            {
                // Positioned at Chispa rather than at the Player, so this sound comes from the
                // sparks' location.
                AudioSource.PlayClipAtPoint(FXChispas, Chispa.transform.position);
                boolsoundChispas = false;

            }
            if (boolsoundAleteo)
            {
                AudioSource.PlayClipAtPoint(FXAleteo, Player.transform.position);
                boolsoundAleteo = false;

            }

            if (boolsoundEnemigoEnfurecido)
            {
                AudioSource.PlayClipAtPoint(FXEnemigoEnfurecido, Player.transform.position);
                boolsoundEnemigoEnfurecido = false;

            }

            // Separate from boolsoundEnemigoEnfurecido above; the two flags and clips are
            // independent, so both can play in the same frame.
            if (boolsoundEnemigosEnfurecidos)
            {
                AudioSource.PlayClipAtPoint(FXEnemigosEnfurecidos, Player.transform.position);
                boolsoundEnemigosEnfurecidos = false;

            }
        }
    }

}
