/*
 * Lets the father push a stretcher to the left. When a collider tagged "Crawl" is in this trigger,
 * the action flag is set and the father faces left, ActMover turns on the stretcher's collider and
 * dynamic physics and plays the push sound once. Any other state makes the stretcher kinematic
 * again and clears the push animation. Setting Fin freezes everything in Update.
 */
using UnityEngine;

public class MoverCamilla : MonoBehaviour {


	public GameObject camillaGO;
	public GameObject Player;
    public GameObject ActSpr;

    public bool Fin;
	public bool ActMover;
    public bool OneTime = true;

	void Awake(){

        OneTime = true;
        Fin = false;
		ActMover = false;
	}

	void OnTriggerExit2D(Collider2D col){

		if (col.gameObject.tag == "Padre") {

            GetComponent<AudioSource>().Stop();
            Player.GetComponent<CharacterFather> ().BlockSprint = false;

            ActSpr.GetComponent<SpriteRenderer>().enabled = false;
        }
		// ActMover ends only when the Crawl-tagged collider leaves; Update then makes the
		// stretcher kinematic.
		if (col.gameObject.tag == "Crawl") {

			ActMover = false;
		}
	}

	void OnTriggerEnter2D(Collider2D col){

		if (col.gameObject.tag == "Padre") {

			// Clearing the static action flag on entry means an action pressed before reaching the
			// stretcher does not start a push; a new action is needed.
			CharacterFather.actuar = false;
		}
	}

	void OnTriggerStay2D(Collider2D col){

        if (col.gameObject.tag == "Padre")
        {

            ActSpr.GetComponent<SpriteRenderer>().enabled = true;
        }
            if (!Fin)
        {
            if (col.gameObject.tag == "Crawl" && CharacterFather.actuar && !Player.GetComponent<CharacterFather>().FaceRight) {
            
			    ActMover = true;
                 // OneTime makes the sound play once per push; Update sets it back to true
                 // whenever the push stops.
                 if (OneTime)
                {
                    GetComponent<AudioSource>().Play();
                    OneTime = false;
                }
            
            }

        
        }

	}

	void Update () {
        if (!Fin)
        {
            if (ActMover) {

                // Standing still or moving right (InputX >= 0) stops the sound and re-arms it, but
                // the stretcher stays dynamic as long as ActMover holds.
                if (Player.GetComponent<CharacterFather>().InputX >= 0) {

                    GetComponent<AudioSource>().Stop();
                    OneTime = true;
                    Player.GetComponent<CharacterFather> ().BlockSprint = false;
                }
                camillaGO.GetComponent<PolygonCollider2D> ().enabled = true;
                camillaGO.GetComponent<Rigidbody2D> ().isKinematic = false;
            } else {

                GetComponent<AudioSource>().Stop();
                OneTime = true;
                Player.GetComponent<CharacterFather> ().BlockSprint = false;
                camillaGO.GetComponent<PolygonCollider2D> ().enabled = false;
                camillaGO.GetComponent<Rigidbody2D> ().isKinematic = true;
                Player.GetComponent<Animator> ().SetBool ("EmpujarCamilla", false);
            }
        }

    }
}
