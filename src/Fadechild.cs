/*
 * Does the same alpha fading as Fade, keyed to the Hide objects named "Hidding" and "Hidding 2":
 * either one hidden starts a FadeOut each frame, neither hidden starts a FadeIn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using System.Collections;

public class Fadechild : MonoBehaviour {

	public GameObject child;

	// Update is called once per frame
	void Update () {
		
		
		if (GameObject.Find("Hidding").GetComponent<Hide>().Hided==true||GameObject.Find("Hidding 2").GetComponent<Hide>().Hided == true) {
			
			Debug.Log("Me estoy escondiendo");
			StartCoroutine("FadeOut");

		}
		if (GameObject.Find("Hidding").GetComponent<Hide>().Hided==false&&GameObject.Find("Hidding 2").GetComponent<Hide>().Hided == false)
		{
			StartCoroutine("FadeIn");
		}
		
	}

	IEnumerator FadeIn()
	{
		// f++ moves in whole units, so alpha is set to 0 and then 1, each on its own frame.
		for(float f = 0f;f <= 1f;f++) 
		{
			Color c =GetComponent<Renderer>().material.color;
			c.a=f;
			GetComponent<Renderer>().material.color = c;
			yield return new WaitForSeconds(0f);
		}
	}
	
	
	IEnumerator FadeOut()
	{
		for(float f = 1f; f >= 0f; f-= 0.4f) 
		{
			Color c = GetComponent<Renderer>().material.color;
			c.a=f;
			GetComponent<Renderer>().material.color = c;
			yield return new WaitForSeconds(0f);
		}
	}
	
}
