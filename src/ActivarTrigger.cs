/*
 * Activates TriggerParaActivar as soon as any 2D collider enters this trigger, with no tag check.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class ActivarTrigger : MonoBehaviour {


	public GameObject TriggerParaActivar;

	void OnTriggerEnter2D(Collider2D col) 
	{		
		TriggerParaActivar.SetActive (true);
	}
}
