/*
 * A hiding spot toggled with E. Pressing it inside while the Kid has lives hides the player: Hided
 * is set, the object named "DetectaEnemigos" is deactivated and, if Moveblock, movement is frozen;
 * the next press reverses this. Leaving the trigger unhides. Fade and Fadechild read Hided.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using System.Collections;

public class Hide : MonoBehaviour {

	public bool Hided;
	GameObject player;
	bool Entrar = true;
	public GameObject SpriteE;
	public bool Moveblock;


	void Awake(){

		Entrar = true;
		player = GameObject.Find ("DetectaEnemigos");
	}

		void OnTriggerEnter2D (Collider2D other) {
			if (other.gameObject.tag == "Kid") {
				SpriteE.GetComponent<SpriteRenderer> ().enabled = true;
			
			}
		}

		void OnTriggerStay2D (Collider2D other) {
			if (other.gameObject.tag == "Kid") {
			if (other.GetComponent<ObjectLiveManagerKid> ().Lives > 0) {
					if (CharacterCKid.actuar) {
						// Entrar picks enter or leave; it flips only at the end of the frame
						// through the coroutines, so further trigger calls before then take the
						// same branch.
						if (Entrar) {
							if(Moveblock){
							other.GetComponent<CharacterCKid>().MovAct = false;
							other.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);

							}
							Hided = true;
							this.player.SetActive (false);
							StartCoroutine ("EntrarReturn");
						} else if (Entrar == false) {
							if(Moveblock){
								other.GetComponent<CharacterCKid>().MovAct = true;
							}
							Hided = false;
							this.player.SetActive (true);
							StartCoroutine ("EntrarReturnT");

						}
					}
				}
		}
	}

		void OnTriggerExit2D (Collider2D other) {
			if (other.gameObject.tag == "Kid") {
				Hided = false;
				this.player.SetActive (true);
				SpriteE.GetComponent<SpriteRenderer> ().enabled = false;
			}
		}



	 IEnumerator EntrarReturn() { //wait 1 frame and reactivate
		yield return new WaitForEndOfFrame ();
		Entrar = false;
		
	}
	
	 IEnumerator EntrarReturnT() { //wait 1 frame and reactivate
		yield return new WaitForEndOfFrame ();
		Entrar = true;
		
	}
}
