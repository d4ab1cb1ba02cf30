using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	public float walkSpeed = 1;
	public float wallLeft;
	public float wallRight = 5;
	private float walkingDirection = 1;
	private Vector2 walkAmount;
	private float originalX;
	private bool FaceRight = true;
	public bool RadioOn;
	public Transform pointA;
	public Transform pointB;
	public bool spotted;
	private Transform player;

	void Start ()
	{
		originalX = transform.position.x;
		player = GameObject.Find("Player").transform;
	}
		
	//APP chekea si has visto y si has visto activa la corturina con la que muere tu ninio ese
	void Update () {
		mirador ();
		if (spotted) {
			StartCoroutine("Muerte");
		}
	}
	//Mirador
	void mirador(){
		Debug.DrawLine (pointA.position, pointB.position, Color.green);
		//el spotted/watcher sera suceptible a las capas, por lo que borraremos el nombre layer con la que se compara
		spotted = (Physics2D.Linecast (pointA.position, pointB.position, 1 << LayerMask.NameToLayer ("Kid")));
	}

	//Gira al enemigo
	void Flip()
	{
		FaceRight = !FaceRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	//Delay para evitar que te maten antes de ver tu muerte
	IEnumerator Muerte(){
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel (Application.loadedLevel);
	}
}
