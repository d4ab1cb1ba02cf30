/*
 * Reacts to objects entering this trigger. A "StopPlatform" hit, while the ClosetScript on Armario
 * reports ArmarioPuesto, sets the enemy's "Golpear" trigger, raises a sound flag, stops its
 * PathFinding and collider, and disables this component. A "Crawl" hit only stops the PathFinding
 * and collider.
 */
using UnityEngine;

public class EnemigoArmario : MonoBehaviour
{
    public GameObject Armario;
    public GameObject Enemigo;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "StopPlatform" && Armario.GetComponent<ClosetScript>().ArmarioPuesto == true)
        {
            Enemigo.GetComponent<Animator>().SetTrigger("Golpear");
            SoundMusic.boolsoundEnemigoEnfurecido = true;
            Enemigo.GetComponent<PathFinding>().enabled = false;
            Enemigo.GetComponent<BoxCollider2D>().enabled = false;
            this.enabled = false;
        }

        if (col.gameObject.tag == "Crawl")
        {
            Enemigo.GetComponent<PathFinding>().enabled = false;
            Enemigo.GetComponent<BoxCollider2D>().enabled = false;
        }

    }
}
