/*
 * Drives an enemy that chases the player. Each frame, unless BlockFollow is set, a linecast from
 * PadreT to CentralT on LayerPlayer selects PathfindingRun, and the player's
 * StairsFinal.OnStairsBool selects PathFinding. Near Objective, a moving or broken platform sets
 * "Enfado" and raises a sound flag once. A "Padre" trigger entry sets BlockPathfinding, disables
 * all three pathfinding components and starts a kill: PlayerCC is frozen, and its Lives is set to
 * 0 half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemigosAbajo : MonoBehaviour
{

    public Transform CentralT;
    public Transform PadreT;

    private bool isWatching;
    /// <summary>
    /// Set on a kill and cleared only in Awake, so the pathfinding switches in Update stay off for
    /// the rest of this instance's life.
    /// </summary>
    private bool BlockPathfinding;

    public LayerMask LayerPlayer;
    public GameObject Player;
    public GameObject Objective;
    public GameObject Plataforma;
    public GameObject PlayerCC;
    /// <summary>
    /// Public so other code or the Inspector can suspend the sight and stairs checks; the Objective
    /// distance check runs either way.
    /// </summary>
    public bool BlockFollow;

    private bool OneTime;

    void Awake()
    {
        OneTime = true;
        BlockFollow = false;
        isWatching = false;
        BlockPathfinding = false;
    }

    void Update()
    {

        if (BlockFollow == false)
        {

            isWatching = Physics2D.Linecast(PadreT.position, CentralT.position, LayerPlayer);

            if (isWatching == true && Player.GetComponent<StairsFinal>().OnStairsBool == false && BlockPathfinding == false)
            {

                GetComponent<PathFinding>().enabled = false;
                GetComponent<PathfindingRun>().enabled = true;

            }

            // This check and the one above cannot both pass, since one needs OnStairsBool false
            // and this one needs it true. When the player is neither seen nor on stairs, whichever
            // component was last enabled stays enabled.
            if (Player.GetComponent<StairsFinal>().OnStairsBool == true && BlockPathfinding == false)
            {
                GetComponent<PathFinding>().enabled = true;
                GetComponent<PathfindingRun>().enabled = false;
            }

        }

        float distance = Vector2.Distance(transform.position, Objective.transform.position);


        if (distance < 0.1)
        {

            // The anger trigger needs both conditions: arrival within 0.1 units of Objective, and
            // a platform that is either moving or broken.
            if (Plataforma.GetComponent<PlataformaScript>().MoverPlataformaOn == true || Plataforma.GetComponent<PlataformaScript>().PlataformaRota == true)
            {
                GetComponent<Animator>().SetTrigger("Enfado");

                if (OneTime == true)
                {
                    SoundMusic.boolsoundEnemigosEnfurecidos = true;
                    OneTime = false;
                }


            }



        }

    }





    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Padre")
        {
            BlockPathfinding = true;
            GetComponent<Animator>().SetTrigger("Atacar");
            StartCoroutine(Matar());

            GetComponent<PathfindingRun>().enabled = false;
            GetComponent<PathFinding>().enabled = false;
            GetComponent<PathFinding2>().enabled = false;

        }

    }

    IEnumerator Matar()
    {
        PlayerCC.GetComponent<CharacterFather>().InputX = 0;
        PlayerCC.GetComponent<CharacterFather>().InputY = 0;
        PlayerCC.GetComponent<Animator>().SetFloat("Velocidad", 0);
        PlayerCC.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        PlayerCC.GetComponent<CharacterFather>().MovAct = false;



        yield return new WaitForSeconds(0.5f);
        PlayerCC.GetComponent<ObjectLiveManager>().Lives = 0;


    }



}
