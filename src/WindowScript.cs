using System.Collections;
using UnityEngine;
public class WindowScript : MonoBehaviour
{

    public GameObject ActSpr;
    public GameObject TextoE;
    public GameObject VentanaSprite, FachadaSprite, FachadaColliders, InteriorColliders, ColliderBalcon, Ground, Player, PlayerLight, LightsInside;
    private bool VentanaRota;
    private bool EnterColl;

    /// <summary>
    /// Definimos los booleanos de ventana
    /// </summary>
    private void Awake()
    {
        VentanaRota = false;
        EnterColl = false;
    }
    /// <summary>
    /// Si el jugador se acerca le aparecerá el texto de acción.
    /// </summary>
    /// <param name="col">Recibe el objeto que está tocandose</param>
    private void OnTriggerEnter2D(Collider2D col)
    {
        switch (col.gameObject.tag)
        {
            case "Padre":
                EnterColl = true;
                CharacterFather.actuar = false;
                break;
        }
    }

    /// <summary>
    /// Mientras esté tocando la colisión de la ventana:
    /// si la ventana ya se ha roto interactuamos con la acción de salto;
    /// si no, podremos llamar a la corutina de la ventana rota.
    /// </summary>
    /// <param name="col"> Recibe la información del objeto tocado </param>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {

            //Activa el texto
            ActSpr.GetComponent<SpriteRenderer>().enabled = true;
            //Si el usuario quiere actuar y la ventana ya está rota
            if (CharacterFather.actuar == true && VentanaRota && !Player.GetComponent<Animator>().GetBool("Cogiendo"))
            {
                StartCoroutine(SaltarVentana());
                //Ponemos a false esta acción para evitar entrar en multiples secuencias
                CharacterFather.actuar = false;
            }

            if (CharacterFather.actuar == true)
            {
                if (col.GetComponent<ObjectLiveManager>()._ObjectType == 3)
                {
                    StartCoroutine(RompiendoVentana());
                }
                else if(EnterColl)
                {
                    Instantiate(TextoE, new Vector3(-55.0f, 14.0f, 0), transform.rotation);
                    EnterColl = false;
                    CharacterFather.actuar = false;
                }
            }
        }
    }

    /// <summary>
    /// Si el player se aleja de la zona de ventana desactivamos todos los booleanos existentes
    /// </summary>
    /// <param name="col">Recibe la información del objeto tocado </param>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            EnterColl = false;
            ActSpr.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Creamos la corutina de ventana rota, si todavía no lo está
    /// Desactivamos el movimiento del personaje por Setbools
    /// Eliminamos la velocidad del usuario
    /// </summary>
    /// <returns>Segundos de espera</returns>
    IEnumerator RompiendoVentana()

    {
        Player.GetComponent<CharacterFather>().MovAct = false;

        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        CharacterFather.actuar = false;

        if (VentanaRota == false)
        {
            SoundMusic.boolsoundRomperCristal = true;
            
            //Ejecutamos las animaciones
            Player.GetComponent<Animator>().SetBool("Cogiendo", true);

            CharacterFather.actuar = false;
        }
        //Una vez hecho el código si ha roto la ventana pasamos al true 
        //para evitar la repetición.
        VentanaRota = true;


        yield return new WaitForSeconds(0.2f);

        //Eliminamos el objeto de ventana rota por completo
        VentanaSprite.SetActive(false);

    }



    IEnumerator SaltarVentana()

    {
        //Activamos animación
        Player.GetComponent<Animator>().Play("SaltoVentanaPadre");

        //Desactivamos el movimiento
        Player.GetComponent<CharacterFather>().MovAct = false;

        //Eliminamos la velocidad del player
        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        //Ponemos el bool como falso para evitar animaciones anteriores
        Player.GetComponent<Animator>().SetBool("TocandoSuelo", false);

        yield return new WaitForSeconds(0.4f);

        Player.GetComponent<CharacterFather>().MovAct = false;

        Player.GetComponent<Animator>().SetBool("TocandoSuelo", false);

        Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

        FachadaSprite.SetActive(false);

        FachadaColliders.SetActive(false);
        InteriorColliders.SetActive(true);
        ColliderBalcon.SetActive(true);


        yield return new WaitForSeconds(0.5f);

        Player.GetComponent<CharacterFather>().MovAct = true;


        FachadaColliders.SetActive(false);
        InteriorColliders.SetActive(true);
        ColliderBalcon.SetActive(true);

        PlayerLight.GetComponent<Light>().enabled = false;
        LightsInside.SetActive(true);
        Ground.GetComponent<SpriteRenderer>().sortingOrder = 11;

        Destroy(gameObject);
    }


}
