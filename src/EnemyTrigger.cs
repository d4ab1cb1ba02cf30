/*
 * When the object tagged "Padre" enters this trigger, a coroutine sets the door's "OpenDoor"
 * animator bool and raises the door sound flag on the first entry only. One second later it
 * activates the enemy and enables its collider and PathFinding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyTrigger : MonoBehaviour
{

    public GameObject Enemigo;
    public GameObject Puerta;

    public bool OneTimeSound;

    void Awake()
    {
        OneTimeSound = true;
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.tag == "Padre" )
        {
            // Started by name, so each entry runs a new coroutine. Later entries repeat the door
            // and enemy steps but play no sound.
            StartCoroutine("AbrirPuerta");
        }

    }

    IEnumerator AbrirPuerta()
    {

        if (OneTimeSound == true)
        {
            SoundMusic.boolsoundAbrirPuertaEnemigo = true;
            OneTimeSound = false;
        }

        Puerta.GetComponent<Animator>().SetBool("OpenDoor", true);

        yield return new WaitForSeconds(1);

        Enemigo.SetActive(true);
        Enemigo.GetComponent<BoxCollider2D>().enabled = true;
        Enemigo.GetComponent<PathFinding>().enabled = true;



    }

}
