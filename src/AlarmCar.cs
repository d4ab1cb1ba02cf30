/*
 * Links a car trigger to an Enemy1 patroller: a prompt sprite shows while a Kid is inside,
 * pressing E there shows Warning and a second later restarts the enemy's patrol on a new range,
 * and the enemy touching the car pauses its patrol for 1.5 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using System.Collections;

public class AlarmCar: MonoBehaviour { 

	public GameObject Player;
	public GameObject SpriteUse;
	public GameObject Enemigo;
	public GameObject Warning;
	public GameObject Stop;


	void OnTriggerExit2D(Collider2D other)
	{
		SpriteUse.GetComponent<SpriteRenderer>().enabled = false;
	}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Kid") {
			SpriteUse.GetComponent<SpriteRenderer>().enabled = true;
		}
		if (other.gameObject.tag == "Enemy") {
			GetComponent<AudioSource>().enabled = false;
			Enemigo.GetComponent<Enemy1>().RadioOn = false;
			StartCoroutine("ReRun");
			Stop.SetActive(true);
		}
	}
	void OnTriggerStay2D (Collider2D other) {
		if (other.gameObject.tag == "Kid") {
			if (CharacterCKid.actuar) {
				StartCoroutine("Delay");
				Warning.SetActive (true);
				Warning.GetComponent<SpriteRenderer>().enabled = true;	
			}
		}
	}
	IEnumerator Delay(){
		yield return new WaitForSeconds (1.0f);
		Enemigo.GetComponent<Enemy1>().RadioOn = true;
		// Enemy1 turns at originalX - wallLeft and originalX + wallRight, so the new range runs
		// from 11 units left of its start to the start itself.
		Enemigo.GetComponent<Enemy1>().wallLeft = 11.0f;
		Enemigo.GetComponent<Enemy1>().wallRight = 0.0f;
		Warning.SetActive (false);
	}
	IEnumerator ReRun(){
		yield return new WaitForSeconds (1.5f);
		Enemigo.GetComponent<Enemy1> ().RadioOn = true;
	}
}
