/*
 * When a collider tagged "Kid" enters, makes the Llave pickup usable by enabling its BoxCollider2D
 * and CigaTake component, and shows Letra.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class ActiveKey : MonoBehaviour {

	public GameObject Llave;
	public GameObject Letra;
	
	void OnTriggerEnter2D (Collider2D col) {

		if (col.tag == "Kid") {
			Llave.GetComponent<BoxCollider2D> ().enabled = true;
			Llave.GetComponent<CigaTake> ().enabled = true;
			Letra.SetActive(true);
		}
	}
	
}
