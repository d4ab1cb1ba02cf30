/*
 * Handles a body that collides with objects tagged "StopPlatform" or "Edif3Enemy". A
 * "StopPlatform" hit hands three floor pieces and two enemies to physics, enables the enemies'
 * polygon colliders and sets their "Morir" animator trigger. On the first such hit only, it also
 * raises shared SoundMusic flags. An "Edif3Enemy" hit disables the box collider on
 * RangoDisparoEnemigo. Both branches start one coroutine, which activates SueloNoDestructible one
 * second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyFloor : MonoBehaviour
{

    public GameObject SueloNoDestructible;
    public GameObject RangoDisparoEnemigo;
    public GameObject Suelo1;
    public GameObject Suelo2;
    public GameObject Suelo3;
    public GameObject Enemy1;
    public GameObject Enemy2;

    /// <summary>
    /// True from Awake until the first StopPlatform hit. The Enemy2 AudioSource change and the
    /// sound flags therefore happen once, while the physics and trigger steps repeat on every hit.
    /// </summary>
    public bool OneTimeSound;

    private void Awake()
    {
        OneTimeSound = true;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "StopPlatform")
        {
            if (OneTimeSound)
            {
                Enemy2.GetComponent<AudioSource>().enabled = false;
                SoundMusic.boolsoundEnemigoRecibiendoDano = true;
                SoundMusic.boolsoundDerrumbeSuelo = true;

                OneTimeSound = false;

            }

            // Clearing isKinematic makes these bodies dynamic, so gravity and collisions move them
            // from the next physics step.
            Suelo1.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            Suelo2.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            Suelo3.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;

            Enemy2.GetComponent<PolygonCollider2D>().enabled = true;
            Enemy1.GetComponent<PolygonCollider2D>().enabled = true;
            Enemy1.GetComponent<Rigidbody2D>().isKinematic = false;
            Enemy2.GetComponent<Rigidbody2D>().isKinematic = false;
            Enemy1.GetComponent<Animator>().SetTrigger("Morir");
            Enemy2.GetComponent<Animator>().SetTrigger("Morir");

            StartCoroutine(CuentaAtrasColliders());
        }

        if (col.gameObject.tag == "Edif3Enemy")
        {
            RangoDisparoEnemigo.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(CuentaAtrasColliders());
        }
    }

    /// <summary>
    /// Each start waits one second of scaled time. Several hits start several coroutines, and each
    /// one sets the same object active.
    /// </summary>
    IEnumerator CuentaAtrasColliders()
    {

        yield return new WaitForSeconds(1);

        SueloNoDestructible.SetActive(true);
       
    }

}
