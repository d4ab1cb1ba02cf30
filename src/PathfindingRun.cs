/*
 * Runs the object along the target waypoints at walkspeed, snapping onto each within Precision. It
 * mirrors localScale.x whenever the next waypoint lies on the other side of it. It stays enabled
 * after the end, repeatedly snapping onto the last waypoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class PathfindingRun : MonoBehaviour {

	public float walkspeed;
	public float Precision;
	public GameObject[] target;
	public float damping = 6.0f;
	public bool smooth = true;
	public float turnspeed;
	private Color color;
	private GameObject Target;
	private int objetivo;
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
		// With objetivo at target.Length, movedirection keeps the final waypoint, so MoveTo steps
		// nowhere and snaps in place.
		if(objetivo < target.Length)
			movedirection = target[objetivo].transform.position;
		
		MoveTo(movedirection);
	}
	
	void MoveTo(Vector3 positionaux){
		
		Vector3 dirn = (positionaux - transform.position).normalized;
		transform.position += dirn * walkspeed * Time.deltaTime;
		
		if(Vector3.Magnitude(positionaux - transform.position) <Precision){
			transform.position = positionaux;
			objetivo ++;

			if(objetivo >= target.Length){
				objetivo = target.Length;//hacemos esto porque si no, se quedaba en constante cambio de escala
			}
			if(objetivo < target.Length){
				// For example, facing right at x=5 toward a waypoint at x=2 flips to face left.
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
	
}
