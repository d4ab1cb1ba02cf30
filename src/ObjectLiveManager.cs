/*
 * Tracks the father's lives, the item image he holds, and damage from falls. It also runs the fade
 * to black for game over or the ending. Every frame, Update clamps Lives, starts game over at
 * zero, shows the image for _ObjectType, and adds up downward movement into DistanciaCaida. On
 * landing, that distance is compared with AlturaQuitarVida and AlturaMuerte. Ladder scripts set
 * BlockLive so that a climb costs no lives.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class ObjectLiveManager : MonoBehaviour
{

    public int Lives;

    public GameObject KeyImage;
    public GameObject HammerImage;
    public GameObject CigaretteImage;

    public GameObject KeyPrefab;
    public GameObject HammerPrefab;
    public GameObject CigarettePrefab;

    public int _ObjectType;

    public bool Father;
    public bool _BlockPick;

    private bool ObjetoEnInventario;
    public bool LiveBlock;


    /// <summary>
    /// Guards the game over: GameOver_ clears it before its first wait, so the Lives == 0 check in
    /// Update starts the coroutines only once.
    /// </summary>
    public bool Muerte = true;

    private float AlphaNumber;

    public float fadeSpeed;
    public SpriteRenderer Fade;

    private float LastYPosition;
    private float DistanciaCaida;
    public float AlturaQuitarVida;
    public float AlturaMuerte;


    public bool BlockLive;

    void Awake()
    {

        Fade.color = Color.clear;
        Fade.enabled = false;
        BlockLive = false;

        ObjetoEnInventario = false;
        LiveBlock = false;
        _BlockPick = false;
        Muerte = true;
    }

    void Start()
    {
        Fade.color = Color.clear;
        Fade.enabled = false;
        BlockLive = false;

        ObjetoEnInventario = false;
        LiveBlock = false;
        VolverA0();

    }

    void Update()
    {
        /// LIVES
        if (Lives < 0)
        {

            // Clamping keeps a 3-life fall from 2 lives at exactly 0, so the Lives == 0 check
            // still triggers.
            Lives = 0;
        }


        if (Lives == 0 && Muerte)
        {

            StartCoroutine(GameOverFade());
            StartCoroutine(GameOver_());

        }

        if (Input.GetKeyDown("t"))
        {

            // Pressing T removes one life.
            Lives--;
        }

        // Values 0, 1, 3 and 4 each show at most one of the key, hammer and cigarette images; any
        // other value leaves the images as they were.
        if (_ObjectType == 0)
        {
            // Sin objetos

            KeyImage.SetActive(false);
            HammerImage.SetActive(false);
            CigaretteImage.SetActive(false);
        }

        if (_ObjectType == 1)
        {
            KeyImage.SetActive(true);
            HammerImage.SetActive(false);
            CigaretteImage.SetActive(false);
        }

        if (_ObjectType == 3)
        {
            KeyImage.SetActive(false);
            HammerImage.SetActive(true);
            CigaretteImage.SetActive(false);
        }

        if (_ObjectType == 4)
        {
            KeyImage.SetActive(false);
            HammerImage.SetActive(false);
            CigaretteImage.SetActive(true);
        }

        // Only downward movement adds to the distance; rising does not subtract, so a jump's
        // descent counts from its peak.
        if (LastYPosition > transform.position.y )
        {

            DistanciaCaida += LastYPosition - transform.position.y;
            
        }

        LastYPosition = transform.position.y;

        // Example with AlturaQuitarVida 2 and AlturaMuerte 5: landing after 6 units takes 3 lives,
        // and VolverA0 sets the distance to 0, so the 1-life check below does not also fire.
        // Landing after 3 units takes 1 life.
        if (DistanciaCaida >= AlturaMuerte && GetComponent<CharacterFather>().isGrounded )
        {
            if (!BlockLive)
            {
                GetComponent<CharacterFather>().Saltando1 = false;
                GetComponent<CharacterFather>().Cayendo1 = false;


                GetComponent<ObjectLiveManager>().Lives -= 3;
                SoundMusic.boolsoundCaidaFuerte = true;
            }
            // The distance is reset even when BlockLive stops the damage, so a fall during a climb
            // is not counted later.
            VolverA0();
          
        }

        if (DistanciaCaida >= AlturaQuitarVida && GetComponent<CharacterFather>().isGrounded)
        {
            if (!BlockLive)
            {
                GetComponent<CharacterFather>().Saltando1 = false;
                GetComponent<CharacterFather>().Cayendo1 = false;
                SoundMusic.boolsoundDanoCaida = true;
                GetComponent<ObjectLiveManager>().Lives -= 1;
                SoundMusic.boolsoundCaidaFuerte = true;
            }
            VolverA0();
        }

        // Any grounded frame after a short drop also clears the distance, so it only builds up
        // while he is in the air.
        if (DistanciaCaida < AlturaQuitarVida && GetComponent<CharacterFather>().isGrounded )
        {
            VolverA0();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //Me fijo si el personaje entra en el trigger
        if (col.tag == "AcabarJuego")
        {
            StartCoroutine(FadeFinal());
            StartCoroutine(Fin());
        }
    }



    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving any trigger clears _BlockPick.
        _BlockPick = false;

    }

    IEnumerator ReturnTo0()
    {
        yield return new WaitForSeconds(0.2f);

        _ObjectType = 0;



    }

    IEnumerator QuitBlock()
    {

        yield return new WaitForSeconds(0.1f);
        _BlockPick = false;


    }
    /// <summary>
    /// Sets the total fall to 0 and the reference height to his current height.
    /// </summary>
    public void VolverA0()
    {

        DistanciaCaida = 0;
        LastYPosition = transform.position.y;


    }

    IEnumerator GameOver_()
    {
        GetComponent<CharacterFather>().MovAct = false;
        Muerte = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        yield return new WaitForSeconds(3.5f);
       
        // After 3.5 seconds, the current scene is loaded again from its build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    IEnumerator GameOverFade()
    {
        SoundMusic.boolsoundMuerte = true;
        yield return new WaitForSeconds(1);
        Fade.enabled = true;
        // Alpha starts at 0 and rises by fadeSpeed per second; the loop ends once it passes 255.
        float i = 0;
        while (i < 255)
        {
            i += Time.deltaTime * fadeSpeed;
            Fade.color = new Color(Fade.color.r, Fade.color.g, Fade.color.b, i);
            yield return null;
        }
        
    }

    IEnumerator FadeFinal()
    {

        yield return new WaitForSeconds(1);

        Fade.enabled = true;
        float i = 0;
        while (i < 255)
        {
            i += Time.deltaTime * fadeSpeed;
            Fade.color = new Color(Fade.color.r, Fade.color.g, Fade.color.b, i);
            yield return null;
        }
    }

    IEnumerator Fin()
    {
        GetComponent<CharacterFather>().MovAct = false;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        yield return new WaitForSeconds(3.5f);

        // Reaching the end trigger loads the scene at build index 1 after the same 3.5-second
        // wait.
        SceneManager.LoadScene(1);


    }

}
