/*
 * While a Kid stands in this trigger a prompt sprite is shown, and pressing E there
 * (CharacterCKid.actuar) activates the Ladder, FinalDoor and Key2 objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using System.Collections;


public class Dissapear : MonoBehaviour {

	public GameObject Camera;
	public GameObject Ladder;
	public GameObject spriteuse;
	public GameObject FinalDoor;
	public GameObject Key2;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Kid") {
			spriteuse.GetComponent<SpriteRenderer> ().enabled = true;
		}
	}  

	void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.tag == "Kid") {
			spriteuse.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	void OnTriggerStay2D (Collider2D col) 
	{
		if(col.tag == "Kid") {
			if (CharacterCKid.actuar) {
				// This class never turns these back off, so repeated presses just reactivate
				// objects that are already active.
				Ladder.SetActive(true);
				FinalDoor.SetActive(true);
				Key2.SetActive(true);
			}
		}
	}

	IEnumerator EOut(){
		yield return new WaitForSeconds (0.2f);
		spriteuse.SetActive (false);
	}
}
