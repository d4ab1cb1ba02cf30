/*
 * Runs a stealth encounter with one enemy. Each frame until the enemy is pushed, two linecasts on
 * LayerPlayer check whether the player is seen sprinting or has reached the close kill line.
 * Either one starts a kill that freezes the player, sets "Matar" and sets Lives to 0 after one
 * second. While the player stands in this trigger and has not been caught, the prompt sprite
 * shows, and acting starts a push that marks the enemy dead and destroys this object. A looping
 * coroutine sometimes plays a second idle animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KillEnemy : MonoBehaviour
{

    public Transform WatchingT;
    public Transform CentralT;
    public Transform MuerteT;

    private bool isWatching;
    private bool killFather;
    private bool EnemyDead;

    public LayerMask LayerPlayer;
    public GameObject Player;
    public GameObject Enemigo;
    /// <summary>
    /// Set when a kill begins. It hides the act prompt and stops the idle variation, but the
    /// linecasts keep running until EnemyDead is set.
    /// </summary>
    private bool NoPillado;

    private float randomNumber;

    private bool OneTime = true;
    private bool OneTime2 = true;


    void Awake()
    {
        isWatching = false;
        killFather = false;
        EnemyDead = false;
        NoPillado = false;

        OneTime = true;
        OneTime2 = true;
    }

    private void Start()
    {
        StartCoroutine(RandomN());
    }

    // Update is called once per frame
    void Update()
    {
        if (EnemyDead == false)
        {
            isWatching = Physics2D.Linecast(WatchingT.position, CentralT.position, LayerPlayer);

            killFather = Physics2D.Linecast(CentralT.position, MuerteT.position, LayerPlayer);


            // Checked every frame, so a new MuertePersonaje starts on each frame the condition
            // holds; OneTime keeps the shot sound to one play.
            if (isWatching == true && Player.GetComponent<CharacterFather>().Sprinting == true)
            {
                Enemigo.GetComponent<SpriteRenderer>().flipX = false;
                FrenarPersonaje();
                StartCoroutine(MuertePersonaje());
            }

            if (killFather == true)
            {
                // Negates the x scale to face a player on the left, and does so again on each
                // frame both conditions hold.
                if (Player.transform.position.x<transform.position.x)
                {
                    Vector3 Escala = transform.localScale;
                    Escala.x *= -1;
                    transform.localScale = Escala;
                }

                FrenarPersonaje();
                StartCoroutine(MuertePersonaje());

            }


        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            // Clearing the static act flag on entry means only a press made while inside counts.
            CharacterFather.actuar = false;
        }

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre" && NoPillado == false)
        {
            GetComponent<SpriteRenderer>().enabled = true;

            // OneTime2 allows a single push per instance.
            if (CharacterFather.actuar == true && OneTime2 == true)
            {
                StartCoroutine(MatarEnemigo());
                OneTime2 = false;
            }
        }



    }

    void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.tag == "Padre")
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }

    }


    IEnumerator RandomN()
    {

        yield return new WaitForSeconds(0.5f);

        // Random.Range with int arguments returns 0 to 9, so only a 9 passes the test below. That
        // is about one roll in ten, every half second.
        randomNumber = Random.Range(0, 10);

      
        if (randomNumber > 8 && NoPillado == false)
        {
            Enemigo.GetComponent<Animator>().Play("SegundoIdle");
        }


        // Restarts itself, so the roll repeats every 0.5 s for as long as this object exists.
        StartCoroutine(RandomN());

    }


    IEnumerator MuertePersonaje()
    {
        NoPillado = true;
        // Empieza la animacion
        Enemigo.GetComponent<Animator>().SetTrigger("Matar");

        yield return new WaitForSeconds(1f);

        if (OneTime == true)
        {
            SoundMusic.boolsoundDisparo = true;
            OneTime = false;
        }

        Player.GetComponent<ObjectLiveManager>().Lives = 0;
    }

    IEnumerator MatarEnemigo()
    {
        FrenarPersonaje();

        Player.GetComponent<Animator>().Play("EmpujarEnemigo");
        yield return new WaitForSeconds(0.5f);

        // Set half a second after the push begins, so a linecast hit in that first half second can
        // still start a kill.
        EnemyDead = true;
        SoundMusic.boolsoundEnemigoCayendo = true;
        Enemigo.GetComponent<Animator>().SetTrigger("TirarEnemigo");
        Enemigo.GetComponent<SpriteRenderer>().sortingOrder = 17;

        yield return new WaitForSeconds(0.5f);
        Player.GetComponent<CharacterFather>().MovAct = true;
        CharacterFather.actuar = false;
        // Destroying this object also ends RandomN and any other coroutines this component
        // started.
        Destroy(gameObject);

    }



    private void FrenarPersonaje()
    {
        Player.GetComponent<CharacterFather>().InputX = 0;
        Player.GetComponent<CharacterFather>().InputY = 0;
        Player.GetComponent<Animator>().SetFloat("Velocidad", 0);
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Player.GetComponent<CharacterFather>().MovAct = false;
    }


}
