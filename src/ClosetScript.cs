/*
 * A pushable closet in a 2D scene. When the object tagged "Padre" enters its trigger, it stores
 * that object, activates ClosetBlock and shows the BrilloSpr glow, which is hidden again on exit.
 * Collisions with the father play the AudioSource while his InputX is positive and stop it
 * otherwise. Hitting a "StopPlatform" locks the closet in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClosetScript : MonoBehaviour {

    public GameObject ClosetBlock;
    public GameObject BrilloSpr;

    private GameObject Player;

    public bool ArmarioPuesto = false;

    public bool empujandoArmario = false;

	void Awake () {
        ArmarioPuesto = false;
        empujandoArmario = false;
	}

    void OnCollisionEnter2D(Collision2D col)
    { 
        if (col.gameObject.tag == "StopPlatform")
        {
            // Once set, only Awake in this class clears it, so later collisions just keep the
            // sound stopped.
            ArmarioPuesto = true;
            GetComponent<BoxCollider2D>().usedByEffector = false;
            GetComponent<PlatformEffector2D>().enabled = false;
        }


        if (col.gameObject.tag == "Padre")
        {
            if (col.gameObject.GetComponent<CharacterFather>().InputX > 0
                && ArmarioPuesto == false)
            {
                GetComponent<AudioSource>().Play();
            }

            if (col.gameObject.GetComponent<CharacterFather>().InputX <= 0
                && ArmarioPuesto == false)
            {
                GetComponent<AudioSource>().Stop();
            }
        }

        // Runs last, so a StopPlatform hit always silences the sound.
        if(ArmarioPuesto == true)
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            Player = col.gameObject;
            empujandoArmario = true;
            ClosetBlock.SetActive(true);
            BrilloSpr.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            BrilloSpr.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
