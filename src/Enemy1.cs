/*
 * A patrolling enemy that, while RadioOn is true, walks back and forth around its starting x and
 * mirrors its sprite at each turn; AlarmCar switches RadioOn and rewrites the turn limits.
 * Touching a collider tagged "Player" turns it toward the assigned player and sets that player's
 * Lives to 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class Enemy1 : MonoBehaviour {

	public float walkSpeed = 1;
	float speed;
	public float wallLeft;
	public float wallRight = 5;
	float originalX;
	public bool RadioOn;
	public bool Walk;
	Vector2 walkAmount;
	public Transform player;
	public GameObject Target1;
	public GameObject Target2;
	float walkingDirection = 1;
	bool FaceRight = true;

	void Start ()
	{
		originalX = transform.position.x;
	}

	void FixedUpdate () 
	{
		if (RadioOn) {
			// In FixedUpdate Time.deltaTime is the fixed step, so walkSpeed 1 with a 0.02 s step
			// moves 0.02 units per step.
			walkAmount.x = walkingDirection * walkSpeed * Time.deltaTime;
			if (walkingDirection < 0) {
				if (transform.position.x <= originalX - wallLeft) {
					walkingDirection = 1;
					Flip ();
				}
			} else if (walkingDirection > 0) {
				if (transform.position.x >= originalX + wallRight) {
					walkingDirection = -1;
					Flip ();
				}
			}
			transform.Translate (walkAmount);
		}
	}
	void OnTriggerEnter2D(Collider2D muerte)
	{
		if (muerte.gameObject.tag == "Player") {
			
			FacePlayer ();
			player.gameObject.GetComponent<ObjectLiveManagerKid> ().Lives = 0;
		}
	}

	void Flip()
	{
		FaceRight = !FaceRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	void FacePlayer(){
		if (transform.InverseTransformPoint (player.transform.position).x < 0) {
			transform.Rotate (0, 180, 0);
		} else {
			transform.Rotate (0, 0, 0);
		}
	}
}
