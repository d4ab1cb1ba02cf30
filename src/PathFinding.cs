/*
 * Walks the object toward each waypoint in target in turn at walkspeed. It snaps onto a waypoint
 * once within Precision, then mirrors localScale.x if the next waypoint lies on the other side.
 * After the last waypoint it keeps aiming at that one, so it stays there.
 */
using UnityEngine;
using UnityEngine.UI;

public class PathFinding : MonoBehaviour {

	public float walkspeed;
	public float Precision;
	public GameObject[] target;
	public float damping = 6.0f;
	public bool smooth = true;
	public float turnspeed;
	private Color color;
	private GameObject Target;
	public int objetivo;
	public float minDistance = 10.0f;
	private Vector3 movedirection;
	private bool FaceRight = true;
	
	void Awake(){
		FaceRight = true;
	}
	// Use this for initialization
	void Start () {
		objetivo = 0;
	}

	// Update is called once per frame
	void Update () {
		
		movedirection = target[objetivo].transform.position;
		
		MoveTo(movedirection);
	}
	
	void MoveTo(Vector3 positionaux){
		
		Vector3 dirn = (positionaux - transform.position).normalized;
		transform.position += dirn * walkspeed * Time.deltaTime;
		
		if(Vector3.Magnitude(positionaux - transform.position) <Precision){
			transform.position = positionaux;
			// Reaching the last of three waypoints makes objetivo 3, which is pulled back to 2
			// below.
			objetivo ++;

			if(objetivo >= target.Length){
				FaceRight = true;
				objetivo = target.Length-1;//hacemos esto porque si no, se quedaba en constante cambio de escala
			}
			// Example: facing right at x=5 with the next waypoint at x=2 flips the sprite to face
			// left.
			if( target[objetivo].transform.position.x < transform.position.x && FaceRight ){
					
				FaceRight = !FaceRight;
				Vector3 Scaleflip = transform.localScale;
				Scaleflip.x *= -1;
				transform.localScale = Scaleflip;
			}
			else if( target[objetivo].transform.position.x > transform.position.x && !FaceRight ){
					
				FaceRight = !FaceRight;
				Vector3 Scaleflip = transform.localScale;
				Scaleflip.x *= -1;
				transform.localScale = Scaleflip;
			}
		}
		
	}
	
}
