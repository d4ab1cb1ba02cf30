/*
 * Switches the Alarm object on whenever any 2D collider enters this trigger, whatever its tag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class ActiveCarTrigger : MonoBehaviour {

	public GameObject Alarm;
	
	void OnTriggerEnter2D (Collider2D other) {
		Alarm.SetActive (true); 
	}
}
