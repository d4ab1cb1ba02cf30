/*
 * Each frame, once this enemy is within 0.1 units of Final, it sets the "Idle" trigger and raises
 * the enraged sound flag on the first time only. An object tagged "Kid" entering while the
 * player's KillCharac is true switches this enemy from PathFinding to PathFinding2.
 */
using UnityEngine;

public class EnemigoPuerta : MonoBehaviour
{
    public GameObject Player;
    public GameObject Final;

    private bool OneTime;

    void Awake()
    {
        OneTime = true;
    }

    // Update is called once per frame
    void Update()
    {
        float distance = Vector2.Distance(transform.position, Final.transform.position);

        if (distance < 0.1f)
        {
            // Set on every frame the enemy stays in range, not only on arrival.
            GetComponent<Animator>().SetTrigger("Idle");

            if (OneTime == true)
            {
                SoundMusic.boolsoundEnemigoEnfurecido = true;
                OneTime = false;
            }

        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.tag == "Kid")
        {
            if (Player.GetComponent<CharacterFather>().KillCharac == true)
            {
                GetComponent<PathFinding2>().enabled = true;
                GetComponent<PathFinding>().enabled = false;
            }


        }

    }

}
