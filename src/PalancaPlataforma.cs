/*
 * When the father stands in the trigger and pulls, the lever does several things: it switches the
 * camera music to ActionSong, raises the SoundMusic lever flag, activates both enemies, plays its
 * animation and sets the platform's ActivarPlat. A coroutine then swaps the dark scene for the lit
 * one after a second and destroys the lever.
 */
using UnityEngine;
using System.Collections;

public class PalancaPlataforma : MonoBehaviour {

	public GameObject ActSpr; //aspa para activar
	public GameObject PlataformaGO; //plataforma a mover
	public GameObject Player;
	public GameObject enemigo1;
	public GameObject enemigo2;
	public GameObject SinLuz;
	public GameObject ConLuz;
	public GameObject MainCamera1;
	public AudioClip ActionSong;
	
	public Animation SpriteLever;

	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "Padre") {
			// Clearing the shared static flag on entry means only an action set while inside can
			// pull the lever.
			CharacterFather.actuar = false;
		}
	}

	void OnTriggerStay2D (Collider2D col) { 
		if (col.gameObject.tag == "Padre") {

			ActSpr.GetComponent<SpriteRenderer>().enabled = true;
			// Pulls only when the father faces left and the lever animation isn't already running.
			if (CharacterFather.actuar == true && !Player.GetComponent<CharacterFather>().FaceRight && !SpriteLever.IsPlaying ("LeverAnimation")) {
				Player.GetComponent<Animator> ().SetBool ("Cogiendo", true);
				MainCamera1.GetComponent<AudioSource>().Stop();
				MainCamera1.GetComponent<AudioSource>().clip = ActionSong;
				MainCamera1.GetComponent<AudioSource>().volume = 0.4f;
				MainCamera1.GetComponent<AudioSource>().Play();
				SoundMusic.boolsoundMoverPalanca = true;
				StartCoroutine (Encenderluces ());
				enemigo1.SetActive (true);
				enemigo2.SetActive (true);
				SpriteLever.Play("LeverAnimation");
				PlataformaGO.GetComponent<PlataformaScript>().ActivarPlat = true;
			CharacterFather.actuar = false;
			}
		}
	}
	void OnTriggerExit2D (Collider2D col) { 
		if(col.gameObject.tag=="Padre"){
			ActSpr.GetComponent<SpriteRenderer>().enabled = false;
		}
	} 
	IEnumerator Encenderluces () {
		yield return new WaitForSeconds (1f);
		SinLuz.SetActive (false);
		ConLuz.SetActive (true);
		Destroy (gameObject);
	}
}
