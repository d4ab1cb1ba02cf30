/*
 * A pickup the object named "Child" takes with E inside its trigger. ObjectType 1 to 4 sets the
 * sprite at Start and, on taking, is copied into the player's ObjectLiveManagerKid._ObjectType,
 * only while that is 0; type 1 also sets CharacterCKid.Keys, which FinalDoor consumes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CigaTake : MonoBehaviour {

	public GameObject SpriteUse;
	public GameObject Player;
	public int ObjectType;
	public Sprite Sprite1;
	public Sprite Sprite2;
	public Sprite Sprite3;
	public Sprite Sprite4;
	
	void Start()
	{
		// Overrides any inspector-assigned Player with the object named "Child".
		Player = GameObject.Find ("Child");

		if (ObjectType == 1) {
			
			GetComponent<SpriteRenderer> ().sprite = Sprite1;
		}
		if (ObjectType == 2) {
			
			GetComponent<SpriteRenderer> ().sprite = Sprite2;
		} 
		if (ObjectType == 3) {
			
			GetComponent<SpriteRenderer> ().sprite = Sprite3;
		}
		if (ObjectType == 4) {

			GetComponent<SpriteRenderer> ().sprite = Sprite4;
		}
	}
	void OntriggerEnter2D (Collider2D other) {
	}

	void OnTriggerStay2D (Collider2D col) {
		if (col.gameObject.tag == "Kid")
		{
			SpriteUse.GetComponent<SpriteRenderer>().enabled = true;
			if (CharacterCKid.actuar && Player.GetComponent<ObjectLiveManagerKid>()._ObjectType == 0)
			{
				if ( ObjectType == 1)
				{
					Player.GetComponent<ObjectLiveManagerKid>()._ObjectType = 1;
					Player.GetComponent<CharacterCKid>().Keys = true;
					StartCoroutine(QuitBlock());
				}
				if ( ObjectType == 2)
				{
					// Type 2 is taken only below a life cap: with Father set, Lives 2 passes and
					// Lives 3 fails; without it, Lives 1 passes and Lives 2 fails.
					if (Player.GetComponent<ObjectLiveManagerKid>().Father && Player.GetComponent<ObjectLiveManagerKid>().Lives < 3)
					{
						Player.GetComponent<ObjectLiveManagerKid>()._ObjectType = 2;
						StartCoroutine(QuitBlock());
					}
					if(!Player.GetComponent<ObjectLiveManagerKid>().Father && Player.GetComponent<ObjectLiveManagerKid>().Lives < 2)
					{
						Player.GetComponent<ObjectLiveManagerKid>()._ObjectType = 2;
						StartCoroutine(QuitBlock());
					}
				}
				 if (ObjectType == 3)
				{
					Player.GetComponent<ObjectLiveManagerKid>()._ObjectType = 3;
					StartCoroutine(QuitBlock());
				}
				if (ObjectType == 4)
				{
					Player.GetComponent<ObjectLiveManagerKid>()._ObjectType = 4;
					StartCoroutine(QuitBlock());
				}
			}
		}	
		
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "Kid")
		{
			SpriteUse.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	/// <summary>
	/// During the 0.1 s wait the pickup still exists, but _ObjectType is no longer 0, so further E
	/// presses here do not take it again.
	/// </summary>
	IEnumerator QuitBlock(){
		yield return new WaitForSeconds(0.1f);
		Player.GetComponent<ObjectLiveManagerKid>()._BlockPick = false;
		GameObject.Destroy (gameObject);
	}
}
