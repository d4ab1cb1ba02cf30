/*
 * Drives an enemy with two pathfinding components from a car trigger. A Kid pressing E inside
 * hides Radio, shows Warning and runs PathfindingRun on the enemy from 1 to 9.5 seconds later; the
 * enemy entering the trigger mirrors it, runs PathFinding2 for ten seconds after a 4.6-second
 * wait, then restores Radio and its facing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using System.Collections;

public class CarAlarm : MonoBehaviour {

	public GameObject ActSpr;
	public GameObject Enemigo;
	public GameObject Warning;
	public GameObject Radio;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Kid") {
			ActSpr.GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (other.gameObject.tag == "Enemy") {
			StartCoroutine("VolverATienda");
		}
	}
	void OnTriggerStay2D(Collider2D other){
		if (other.gameObject.tag == "Kid") {
			if (CharacterCKid.actuar) {
				Radio.SetActive(false);
				StartCoroutine("EnemigoDelay");
			}
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		ActSpr.GetComponent<SpriteRenderer>().enabled = false;
	}

	IEnumerator EnemigoDelay(){
		Warning.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1);
		Enemigo.GetComponent<PathfindingRun> ().enabled = true;
		yield return new WaitForSeconds (8.5f);
		Enemigo.GetComponent<PathfindingRun> ().enabled = false;
	}

	IEnumerator VolverATienda(){
		yield return new WaitForSeconds (0.6f);
		Vector3 theScale = Enemigo.transform.localScale;
		theScale.x *= -1;
		Enemigo.transform.localScale = theScale;
		yield return new WaitForSeconds (4.0f);
		Warning.GetComponent<SpriteRenderer> ().enabled = false;
		Enemigo.GetComponent<PathFinding2> ().enabled = true;
		yield return new WaitForSeconds (10.0f);
		Radio.SetActive (true);
		// theScale still holds the value mirrored at 0.6 s, so flipping it again writes back the
		// scale the enemy had then, overriding any scale change made meanwhile.
		theScale.x *= -1;
		Enemigo.transform.localScale = theScale;
		Enemigo.GetComponent<PathFinding2> ().enabled = false;
	}
}
