/*
 * Places a pickup that the player collects by pressing the action key while inside its trigger.
 * Start shows one of four sprites by ObjectType, and OnTriggerStay2D applies that type's effect to
 * the ObjectLiveManager on the object found by name in Start. Entering clears the static
 * CharacterFather.actuar, so only a press made while inside counts. The ActSpr hint shows while a
 * "Padre"-tagged collider is inside. Each pickup that takes effect halts the player, plays
 * PadreCogiendo2 and starts QuitBlock, which clears _BlockPick and destroys the pickup 0.1 s
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ActionSprite: MonoBehaviour
{
	/// <summary>
	/// Chooses both the sprite (1 to 4) and the effect in OnTriggerStay2D; any other value leaves
	/// the renderer's sprite as it was and has no effect.
	/// </summary>
	public int ObjectType;
	public GameObject ActSpr;
	public GameObject Player;
	public Sprite Sprite1;
	public Sprite Sprite2;
	public Sprite Sprite3;
	public Sprite Sprite4;
	// Use this for initialization
	void Start ()
	{
		Player = GameObject.Find("Padre1");

		if (ObjectType == 1)
		{
			GetComponent<SpriteRenderer>().sprite = Sprite1;
		}

		if (ObjectType == 2)
		{
			GetComponent<SpriteRenderer>().sprite = Sprite2;
		}

		if (ObjectType == 3)
		{
			GetComponent<SpriteRenderer>().sprite = Sprite3;
		}

		if (ObjectType == 4)
		{
			GetComponent<SpriteRenderer>().sprite = Sprite4;
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Padre")
		{

			CharacterFather.actuar = false;  

		}
	}

	IEnumerator QuitBlock()
	{            

		yield return new WaitForSeconds(0.1f);

		Player.GetComponent<ObjectLiveManager>()._BlockPick = false;

        Destroy(gameObject);

  
	}

	void OnTriggerStay2D(Collider2D col)
	{  
		if (col.gameObject.tag == "Padre")
		{              
                
			ActSpr.GetComponent<SpriteRenderer> ().enabled = true; 

			// Pickups are taken only while the player's _ObjectType is 0; types 1, 3 and 4 store
			// their own number there, so no further pickup is taken while it stays non-zero.
			if (Player.GetComponent<ObjectLiveManager>()._ObjectType == 0)
			{                    
				if (CharacterFather.actuar)
				{
					if (ObjectType == 1)
					{
						Player.GetComponent<ObjectLiveManager>()._ObjectType = 1;

						Player.GetComponent<Animator>().Play("PadreCogiendo2");
						Player.GetComponent<CharacterFather>().MovAct = false;
						Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f , 0.0f);
						StartCoroutine(QuitBlock());            

					}		

					if (ObjectType == 2)
					{                  

						// Type 2 raises Lives by one up to 3 when Father is true (2 becomes 3);
						// when Father is false it acts only below 2 and sets Lives straight to 3
						// (1 becomes 3). At the limit nothing happens and the pickup stays.
						if (Player.GetComponent<ObjectLiveManager>().Father == true)
						{
							if(Player.GetComponent<ObjectLiveManager>().Lives < 3)
							{
								Player.GetComponent<ObjectLiveManager>().Lives++;

								Player.GetComponent<Animator>().Play("PadreCogiendo2");
								Player.GetComponent<CharacterFather>().MovAct = false;
								Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f , 0.0f);
								CharacterFather.actuar = false;
								StartCoroutine(QuitBlock());            
							}                   
						}

						if(Player.GetComponent<ObjectLiveManager>().Father == false)
						{
							if(Player.GetComponent<ObjectLiveManager>().Lives < 2)
							{
								Player.GetComponent<ObjectLiveManager>().Lives = 3;

								Player.GetComponent<Animator>().Play("PadreCogiendo2");
								Player.GetComponent<CharacterFather>().MovAct = false;
								Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f , 0.0f);
								StartCoroutine(QuitBlock());
							}
						}                  

					}

					if (ObjectType == 3)
					{
                  
						Player.GetComponent<ObjectLiveManager>()._ObjectType = 3;

						Player.GetComponent<CharacterFather>().MovAct = false;

						Player.GetComponent<Animator>().Play("PadreCogiendo2");
						Player.GetComponent<CharacterFather>().MovAct = false;
						Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f , 0.0f);
						CharacterFather.actuar = false;
						StartCoroutine(QuitBlock());                   

					}

					if (ObjectType == 4)
					{
						Player.GetComponent<ObjectLiveManager>()._ObjectType = 4;

						Player.GetComponent<Animator>().Play("PadreCogiendo2");
						Player.GetComponent<CharacterFather>().MovAct = false;
						Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f , 0.0f);
						StartCoroutine(QuitBlock());                    
					}
				}
			}          
		}
        
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "Padre")
		{          
			ActSpr.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
}
