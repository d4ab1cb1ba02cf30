/*
 * On the father's arrival it starts flying: animation trigger, flap flag, PathFinding path,
 * silenced audio.
 */
using UnityEngine;

public class Pidgeon : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col){
		
		if(col.tag == "Padre"){
			GetComponent<Animator>().SetTrigger("volar");
			SoundMusic.boolsoundAleteo = true;
			GetComponent<PathFinding>().enabled = true;
			GetComponent<AudioSource>().Stop();
			this.enabled = false;
		}
		
	}
}
