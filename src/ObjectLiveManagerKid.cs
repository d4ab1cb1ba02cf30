using UnityEngine;
using System.Collections;

//Vidas y objeto del ninio: sin vidas se recarga el nivel una vez, con el mismo retraso que dan los enemigos
public class ObjectLiveManagerKid : MonoBehaviour {

	public int Lives;
	public int _ObjectType;
	public bool Father;
	public bool _BlockPick;
	bool Muerte = true;

	void Update () {
		if (Lives <= 0 && Muerte) {
			Muerte = false;
			StartCoroutine("Recargar");
		}
	}

	IEnumerator Recargar(){
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel (Application.loadedLevel);
	}
}
