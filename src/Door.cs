/*
 * Activates Open when any 2D collider enters, regardless of tag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class Door : MonoBehaviour {

	public GameObject Open;

	void OnTriggerEnter2D (Collider2D other) {
		Open.SetActive (true);
	}
}
