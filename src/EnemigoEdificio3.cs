/*
 * When the object tagged "Padre" enters this trigger, the player is frozen at once. A coroutine
 * then sets "Matar" on both enemies and, after one second, raises the shot sound flag and sets the
 * player's Lives to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemigoEdificio3 : MonoBehaviour
{
    public GameObject Player;
    public GameObject Enemigo;
    public GameObject Enemigo2;

    /// <summary>
    /// Limits the shot sound to the first kill sequence; a later entry still replays the animations
    /// and sets Lives to 0.
    /// </summary>
    private bool OneTime = true;

    private void Awake()
    {
        OneTime = true;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            FrenarPersonaje();
            StartCoroutine(MuertePersonaje());
        }
    }

    IEnumerator MuertePersonaje()
    {

        Enemigo2.GetComponent<SpriteRenderer>().flipX = true;
        Enemigo2.GetComponent<Animator>().SetTrigger("Matar");

        Enemigo.GetComponent<Animator>().SetTrigger("Matar");
        yield return new WaitForSeconds(1f);

        if (OneTime == true)
        {
            SoundMusic.boolsoundDisparo = true;
            OneTime = false;
        }

        Player.GetComponent<ObjectLiveManager>().Lives = 0;
    }

    /// <summary>
    /// Zeroes input, the speed parameter and velocity, and clears MovAct, so the player stays still
    /// through the one-second delay.
    /// </summary>
    private void FrenarPersonaje()
    {
        Player.GetComponent<CharacterFather>().InputX = 0;
        Player.GetComponent<CharacterFather>().InputY = 0;
        Player.GetComponent<Animator>().SetFloat("Velocidad", 0);
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Player.GetComponent<CharacterFather>().MovAct = false;
    }
}
