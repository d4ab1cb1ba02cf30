/*
 * Shows a building's interior while the object tagged "Padre" is inside this trigger and restores
 * the exterior after it leaves. Both changes are made after short delays by toggling Tapa and
 * changing sprite sorting orders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EntrarSalirEdificio3 : MonoBehaviour
{
    public GameObject Tapa;
    public GameObject Paredes;
    public GameObject Fachada2;

    private void OnTriggerStay2D(Collider2D col)
    {

        if (col.gameObject.tag == "Padre")
        {
            // OnTriggerStay2D fires every physics step, so a new Dentro coroutine starts each step
            // and reapplies the same values 0.1 s later.
            StartCoroutine("Dentro");
        }

    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            // The 0.4 s delay is longer than Dentro's 0.1 s. Dentro coroutines started just before
            // exit therefore finish first, and Fuera's values are the ones left.
            StartCoroutine("Fuera");
        }
    }

    IEnumerator Fuera()
    {
        yield return new WaitForSeconds(0.4f);
        Paredes.GetComponent<SpriteRenderer>().sortingOrder = 3;
        Tapa.SetActive(true);
    }

    IEnumerator Dentro()
    {
        yield return new WaitForSeconds(0.1f);
        Fachada2.GetComponent<SpriteRenderer>().sortingOrder = 12;
        Paredes.GetComponent<SpriteRenderer>().sortingOrder = 11;
        Tapa.SetActive(false);
    }

}
