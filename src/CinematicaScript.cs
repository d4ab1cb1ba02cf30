/*
 * Shows a movie texture on this object's renderer, plays its soundtrack through the attached
 * AudioSource, and loads scene index 3 when any key is pressed or the movie stops playing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]

public class CinematicaScript : MonoBehaviour
{
	public MovieTexture movie;

	void Start ()
	{
		GetComponent<Renderer>().material.mainTexture = movie;
		GetComponent<AudioSource>().clip = movie.audioClip;
		GetComponent<AudioSource>().Play();
		movie.Play();
	}
	
	void Update ()
	{
		if (Input.anyKeyDown)
		{
			// Both exits stop the soundtrack before loading the scene.
			GetComponent<AudioSource>().Stop();
			SceneManager.LoadScene(3); // Si alguna tecla pulsada ir a nivel 3
		}
		if(!movie.isPlaying) // Si termina el vídeo ir a nivel 3
		{
			GetComponent<AudioSource>().Stop();
			SceneManager.LoadScene(3);
		}
	}
}
