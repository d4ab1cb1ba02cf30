/*
 * Kills the father when he touches this enemy. It plays the enemy's kill animation, turns off its
 * movement components, freezes the father, and then empties his lives.
 */
using UnityEngine;
using System.Collections;

public class Muerte : MonoBehaviour {

    public GameObject Player;

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            GetComponent<Animator>().SetTrigger("Matar");
            GetComponent<PathFinding>().enabled = false;
            GetComponent<PathFinding2>().enabled = false;
            GetComponent<EnemigoPuerta>().enabled = false;
            StartCoroutine(Matar());
        }

    }

    IEnumerator Matar()
    {
        Player.GetComponent<CharacterFather>().InputX = 0;
        Player.GetComponent<CharacterFather>().InputY = 0;
        Player.GetComponent<Animator>().SetFloat("Velocidad", 0);
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Player.GetComponent<CharacterFather>().MovAct = false;
        // After half a second Lives becomes 0, which ObjectLiveManager.Update turns into the
        // game-over fade and scene reload.
        yield return new WaitForSeconds(0.5f);
        Player.GetComponent<ObjectLiveManager>().Lives = 0;



    }
}
