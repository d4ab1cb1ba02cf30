/*
 * Moves the object through the target waypoints at walkspeed, snapping onto each within Precision
 * and mirroring localScale.x to face the next one. It stops for good by disabling this component
 * once the final waypoint is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class PathFinding2 : MonoBehaviour {
	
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
	public bool FaceRight = true;
	
	
	void Awake(){
		FaceRight = true;
	}
	// Use this for initialization
	void Start () {
		objetivo = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Once objetivo passes the end, movedirection keeps the last waypoint, so indexing never
		// runs past the array.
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
				// Disabling the component stops Update, so the object rests on the final waypoint.
				this.enabled=false;
				FaceRight = true;
				objetivo = target.Length;//hacemos esto porque si no, se quedaba en constante cambio de escala
			}
			// Skipped after the last waypoint, since there's no next one to face.
			if(objetivo < target.Length){
                if (target[objetivo].transform.position.x < transform.position.x && FaceRight)
                {
					
					FaceRight = !FaceRight;
					Vector3 Scaleflip = transform.localScale;
					Scaleflip.x *= -1;
					transform.localScale = Scaleflip;
				}
                else if (target[objetivo].transform.position.x > transform.position.x && !FaceRight)
                {
					
					FaceRight = !FaceRight;
					Vector3 Scaleflip = transform.localScale;
					Scaleflip.x *= -1;
					transform.localScale = Scaleflip;
				}
			}
		}
		
	}
	
}
