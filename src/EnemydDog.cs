/*
 * A dog enemy that each physics step casts a line between pointA and pointB against the "Kid"
 * layer, and reloads the scene one second after that line is hit or a collider tagged "Player"
 * enters it. Patrolling around its starting x, like Enemy1, happens only while motorsi is true,
 * which Start clears.
 */
using UnityEngine;
using System.Collections;

public class EnemydDog : MonoBehaviour {

	public float walkSpeed = 1;
	public float wallLeft;
	public float wallRight;
	private float walkingDirection = 1;
	private Vector2 walkAmount;
	private float originalX;
	private bool FaceRight = true;
	private Transform player;
	public Transform pointA;
	public Transform pointB;
	public bool Texto;
	public bool spotted;
	public bool motorsi;

	void Start () {
		originalX = transform.position.x;
		// FacePlayer turns toward this object named "DetectaEnemigos".
		player = GameObject.Find("DetectaEnemigos").transform;
		motorsi = false;
	}

	void FixedUpdate () 
	{	
		watcher ();
		if (motorsi) {
			walkAmount.x = walkingDirection * walkSpeed * Time.deltaTime;

			if (walkingDirection < 0) {

				// Turn points sit at originalX - wallLeft and originalX + wallRight: starting at x
				// 10 with wallLeft 2 and wallRight 3, it turns at 8 and 13.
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
		if (spotted) {
			Debug.Log ("Pillada");
			// A new Muerte coroutine starts on every step the line stays hit; the first to finish
			// reloads the level.
			StartCoroutine("Muerte");
			}
	}
	void OnTriggerEnter2D(Collider2D muerte)
	{
		if (muerte.gameObject.tag == "Player") {
			
			FacePlayer ();
			StartCoroutine ("Muerte");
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
	
	void watcher(){
		Debug.DrawLine (pointA.position, pointB.position, Color.green);
		//el spotted/watcher sera suceptible a las capas, por lo que borraremos el nombre layer con la que se compara
		spotted = (Physics2D.Linecast (pointA.position, pointB.position, 1 << LayerMask.NameToLayer ("Kid")));
	}

	IEnumerator Muerte(){
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel (Application.loadedLevel);
	}
}
