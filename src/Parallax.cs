/*
 * Moves each background layer along x by the camera's x movement since the last frame, times a
 * factor taken from the layer's z, and eases it toward that target with Vector3.Lerp every frame.
 */
using UnityEngine;

public class Parallax : MonoBehaviour 
{
	
	public Transform[] backgrounds;                                        // Array (lista) de todos los BackGrounds
	public float smoothing = 1f;                                           // El suavizado muestra la cantidad de parallax de cada frame.
	
	private float[] parallaxScales;										   // La proporcion del movimiento de la camara para mover los background
	private Transform cam;												   // Referencia a la transformacion principal.
	private Vector3 previousCamPos;											   // La posocion de la camara en el frame previo.
	
	
	
	// Se asegura de que cuando se inicie el juego, se encuentra la camara
	void Awake () 
	{
		// Awake runs before Start, so cam is set by the time Start reads its position. Requires a
		// camera tagged MainCamera.
		cam = Camera.main.transform;
	}
	
	void Start ()
	{
		// La posicion del frame actual
		previousCamPos = cam.position;
		
		parallaxScales = new float[backgrounds.Length];
		
		// Scales are read once here: a layer at z = -2 gets 2, and one at z = 3 gets -3. Later
		// changes to z are ignored.
		for (int i = 0; i < backgrounds.Length; i ++)
		parallaxScales[i] = backgrounds[i].position.z * -1;
	}
	
	
	
	void Update () 
	{
		// Parallax
		for (int i = 0; i < backgrounds.Length; i++)
		{
			// Example: with scale 2 and the camera moving +0.5, the result is (-0.5)·2 = -1, a
			// target one unit to the left. With smoothing 1 and deltaTime 0.02, Lerp covers 2% of
			// that, or 0.02 units.
			float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];
			
			// una posicion en el futuro del background
			float backgroundTargetPosX = backgrounds[i].position.x + parallax;
			
			// crea la posición de un objetivo objetivo, manteniendo y y z.
			Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);
			
			// asigna un movimiento suavizado entre el back y la posicion hacia donde va
			backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
		}
		
		previousCamPos = cam.position;
	}
}
