/*
 * Switches a building between exterior and interior views as the object tagged "Padre" enters or
 * leaves this trigger. Entering hides the facade, enables the interior colliders and lights,
 * disables the player light and raises the ground's sorting order from 6 to 11. Leaving restores
 * each of these.
 */
using UnityEngine;

public class Edificio1Puerta : MonoBehaviour
{

    public GameObject FachadaSprite;
    public GameObject InteriorColliders;
    public GameObject Ground;
    public GameObject PlayerLight;
    public GameObject LightsInside;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            Ground.GetComponent<SpriteRenderer>().sortingOrder = 11;
            FachadaSprite.SetActive(false);
            InteriorColliders.SetActive(true);
            LightsInside.SetActive(true);
            PlayerLight.GetComponent<Light>().enabled = false;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            Ground.GetComponent<SpriteRenderer>().sortingOrder = 6;
            FachadaSprite.SetActive(true);
            InteriorColliders.SetActive(false);
            LightsInside.SetActive(false);
            PlayerLight.GetComponent<Light>().enabled = true;
        }

    }

}
