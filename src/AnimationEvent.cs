/*
 * These parameterless methods have the form Unity animation events use, being called by name on
 * the same GameObject. Some clear an Animator bool and give movement back through
 * CharacterFather.MovAct, others clear or set jump blocks, and the rest only raise static
 * SoundMusic flags.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour
{

    void BoolCogiendo2Off()
    {
        GetComponent<Animator>().SetBool("Cogiendo2", false);
        GetComponent<CharacterFather>().MovAct = true;
    }

    void BoolCogiendoOff()
    {
        GetComponent<Animator>().SetBool("Cogiendo", false);
        GetComponent<CharacterFather>().MovAct = true;
    }

    /// <summary>
    /// Unlike the two fall hooks, this sets JumpBlock2, which keeps the jump test in
    /// CharacterFather.Update from passing until BoolFallOff2 clears it.
    /// </summary>
    void BoolJumpFallOn()
    {
        GetComponent<Animator>().SetBool("Saltando", false);
        GetComponent<CharacterFather>().JumpBlock2 = true;
    }

    void BoolFallOff()
    {
        GetComponent<Animator>().SetBool("Saltando", false);
        GetComponent<CharacterFather>().JumpBlockAgain = false;
    }

    void BoolFallOff2()
    {
        GetComponent<Animator>().SetBool("Saltando", false);
        GetComponent<CharacterFather>().JumpBlock2 = false;
    }

    void CuchilloClavado()
    {
        SoundMusic.boolsoundCuchillo = true;
    }

    void PalancaGolpe()
    {
        SoundMusic.boolsoundPalanca = true;
    }

    /// <summary>
    /// Halts the body and locks movement at the grab frame; one of the Bool...Off hooks later sets
    /// MovAct true again.
    /// </summary>
    void CogerItem()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
        GetComponent<CharacterFather>().MovAct = false;
        SoundMusic.boolsoundCogerItem = true;

    }

    void SaltoSuaveSonido()
    {
        SoundMusic.boolsoundSaltoSuaveVoz = true;
    }

    void SaltoFuerteSonido()
    {
        SoundMusic.boolsoundSaltoFuerteVoz = true;
    }
    
    void IdleVolver()
    {
        GetComponent<Animator>().Play("Idle 0");
    }

    void SonidoChispas()
    {
        SoundMusic.boolsoundChispas = true;
    }

    void EnemigoPuertaGolpeando()
    {
        SoundMusic.boolsoundEnemigoGolpeaPuerta = true;
    }              
    
}
