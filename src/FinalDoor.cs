/*
 * Door trigger that shows a prompt while a Kid is inside and, when E is pressed there while
 * KeyEnemy's CharacterCKid has Keys, sets key and clears Keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using System.Collections;

public class FinalDoor : MonoBehaviour {

	public bool key;
	public GameObject KeyEnemy;
	public GameObject SpriteUse;
	public GameObject puerta;
	public GameObject ladder;

	void Start () {
		key = false;
	}

	void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag == "Kid") {
			SpriteUse.GetComponent<SpriteRenderer> ().enabled = true;
			// Keys is set by taking a type 1 CigaTake pickup; clearing it here spends it.
			if (CharacterCKid.actuar && this.KeyEnemy.GetComponent<CharacterCKid> ().Keys == true) {
				key = true;
				this.KeyEnemy.GetComponent<CharacterCKid> ().Keys = false;
			}
		}
	}
	void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.tag == "Kid") {
			SpriteUse.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
	IEnumerator KeyF(){
		yield return new WaitForSeconds (0.5f);
		SpriteUse.SetActive (false);
		key = false;
	}

}
