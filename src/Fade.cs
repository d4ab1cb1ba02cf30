/*
 * Fades this renderer by the Hide state of three objects found by name every frame: if any reports
 * Hided a FadeOut coroutine starts, otherwise a FadeIn, so one new coroutine begins each frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;
using System.Collections;

public class Fade : MonoBehaviour {

	// Update is called once per frame
	void Update () {


		if (GameObject.Find("Hide Seto").GetComponent<Hide>().Hided == true||GameObject.Find("Hide Armario").GetComponent<Hide>().Hided == true||GameObject.Find("Hide Cajas").GetComponent<Hide>().Hided == true) {	
				
			StartCoroutine("FadeOut");
			
		}
		if (GameObject.Find("Hide Seto").GetComponent<Hide>().Hided == false&&GameObject.Find("Hide Armario").GetComponent<Hide>().Hided == false&&GameObject.Find("Hide Cajas").GetComponent<Hide>().Hided == false)
		{
			
			StartCoroutine("FadeIn");
		}

	}
	

	
	IEnumerator FadeIn()
	{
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
		// Alpha steps through 1, 0.6 and about 0.2, one value per frame; the next step goes below
		// 0 and ends the loop.
		for(float f = 1f; f >= 0f; f-= 0.4f) 
		{
			Color c = GetComponent<Renderer>().material.color;
			c.a=f;
			GetComponent<Renderer>().material.color = c;
			yield return new WaitForSeconds(0f);
		}
	}
		
	
}
