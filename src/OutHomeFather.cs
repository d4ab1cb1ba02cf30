/*
 * Switches the scene's layering when the father enters or leaves this building trigger. Inside,
 * the walls and ladder draw in front and the cover object Tapa is hidden. Outside, the walls and
 * ladder go back behind, Tapa is shown, and on the first exit the camera's music changes to the
 * ambient clip.
 */
using UnityEngine;
using System.Collections;

public class OutHomeFather : MonoBehaviour {

    public GameObject Tapa;
    public GameObject Escalera;
    public GameObject Paredes;
    public GameObject TapaEdificio1;

    public GameObject MainCamera1;
    bool OneTime;
    public AudioClip AmbientSong;


    void Awake() {

        OneTime = true;
    }
	void OnTriggerStay2D(Collider2D col){

		if (col.gameObject.tag == "Padre") {
			// Dentro starts on every physics step that the father is inside, so the inside
			// layering keeps being applied again after its 0.1-second delay.
			StartCoroutine ("Dentro");
		}
	}

	void OnTriggerExit2D(Collider2D col){

		if (col.gameObject.tag == "Padre") {
			
			StartCoroutine ("Fuera");
		}
	}



	IEnumerator Fuera(){

			yield return new WaitForSeconds (0.4f);
        
        // OneTime makes the ambient clip replace the camera's music only on the first exit.
        if (OneTime)
        {
            MainCamera1.GetComponent<AudioSource>().Stop();
            MainCamera1.GetComponent<AudioSource>().clip = AmbientSong;
            MainCamera1.GetComponent<AudioSource>().volume = 1f;
                
            MainCamera1.GetComponent<AudioSource>().Play();
            OneTime = false;
        }

        Paredes.GetComponent<SpriteRenderer> ().sortingOrder = 3;
		Escalera.GetComponent<SpriteRenderer> ().sortingOrder = 5;
		TapaEdificio1.GetComponent<SpriteRenderer> ().sortingOrder = 7;
		Tapa.SetActive (true);
	}

	IEnumerator Dentro(){

			yield return new WaitForSeconds (0.1f);
		Paredes.GetComponent<SpriteRenderer> ().sortingOrder = 11;
		Escalera.GetComponent<SpriteRenderer> ().sortingOrder = 11;
		TapaEdificio1.GetComponent<SpriteRenderer> ().sortingOrder = 15;
		Tapa.SetActive (false);
	}
}
