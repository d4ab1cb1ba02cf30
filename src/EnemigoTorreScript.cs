/*
 * Once a collider tagged "Player" enters, shows the warning sprite, rotates Enemigo 180 degrees
 * about Y on every frame the player lies left in this object's local space, and one second later
 * sets the player's Lives to 0.
 */
using UnityEngine;
using System.Collections;

public class EnemigoTorreScript : MonoBehaviour {

	public GameObject warning;
	public GameObject Player;
	public GameObject Enemigo;
	bool FacePlayer1;

	void Update () {
		if (FacePlayer1) {
			if (transform.InverseTransformPoint (Player.transform.position).x < 0) {
				Enemigo.transform.Rotate (0, 180, 0);
			} else {
				Enemigo.transform.Rotate (0, 0, 0);
			}
		}
	}
		void OnTriggerEnter2D(Collider2D Other){
		if (Other.gameObject.tag == "Player") {
			FacePlayer1 = true;
			warning.GetComponent<SpriteRenderer>().enabled=true;
			StartCoroutine("Dead");
		}
	}
	IEnumerator Dead(){
		yield return new WaitForSeconds(1f);
		Player.GetComponent<ObjectLiveManagerKid>().Lives = 0;
	}
}
