using UnityEngine;

public class Carnicero : MonoBehaviour {

	public Transform pointA;
	public Transform pointB;
	public bool spotted;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		watcher ();
		if (spotted) {
			Debug.Log ("Pillada");
		}
	}

	void watcher(){
		Debug.DrawLine (pointA.position, pointB.position, Color.green);
		spotted = (Physics2D.Linecast (pointA.position, pointB.position, 1 << LayerMask.NameToLayer ("Kid")));
	}
}
