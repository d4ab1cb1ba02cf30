/*
 * Handles climbing through trigger contacts on this object. While it overlaps a Stairs collider,
 * it holds the Player's Rigidbody2D still or lets it move depending on horizontal input, blocks
 * jumping, and makes the stair edge solid when vertical input goes past 0.6 either way. It also
 * remembers the last overlapped Platforms object, so that pressing down while above the stairs can
 * switch off that platform's collider and effector and let the player through. Leaving the stairs
 * restores the trigger, gravity, body and platform state.
 */
using UnityEngine;

public class StairsFinal : MonoBehaviour
{
    /// <summary>
    /// Last Platforms object seen in OnTriggerStay2D and cleared when that platform is left, so it
    /// can be null while on the stairs.
    /// </summary>
    private GameObject PlataformaActual;
    public GameObject Player;
    public bool OnStairsBool;

    /// <summary>
    /// Desactivamos booleno
    /// </summary>
    private void Awake()
    {
        OnStairsBool = false;
    }

    /// <summary>
    /// Si inputY bajo 0 cae bien porque tenemos activo el plataformeffector 
    /// </summary>
    /// <param name="col"></param>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Stairs")
        {

            // Inputs inside the ±0.6 dead zone are zeroed on entry, so a small stick tilt does not
            // start a climb; values of 0.6 or beyond are kept.
            if (Player.GetComponent<CharacterFather>().InputY < 0.6f && Player.GetComponent<CharacterFather>().InputY > -0.6f)
            {
                Player.GetComponent<CharacterFather>().InputY = 0;
            }
        }
    }

    /// <summary>
    /// Si tocamos escaleras tiene que desactivar saltos, cojer cosas, colisiones etc
    /// </summary>
    /// <param name="col">Recibe la información del onbjeto </param>
    private void OnTriggerStay2D(Collider2D col)
    {

        if (col.gameObject.tag == "Platforms")
        {

            PlataformaActual = col.gameObject;

        }

        if (col.gameObject.tag == "Stairs")
        {
            OnStairsBool = true;
            if (Player.GetComponent<CharacterFather>().InputY > 0.6f)
            {
                col.GetComponent<EdgeCollider2D>().isTrigger = false;
            }
            Player.GetComponent<CharacterFather>().JumpBlock = true;

            if (Player.GetComponent<CharacterFather>().InputX == 0)
            {
                // A kinematic body ignores gravity, so standing still on the stairs holds the
                // player in place; any horizontal input makes the body dynamic again.
                Player.GetComponent<Rigidbody2D>().isKinematic = true;
            }
            else
            {
                Player.GetComponent<Rigidbody2D>().isKinematic = false;

            }

            Player.GetComponent<CharacterFather>().DesGrounded = true;


            if (Player.GetComponent<CharacterFather>().InputY < -0.6f)
            {
                col.GetComponent<EdgeCollider2D>().isTrigger = false;
                Player.GetComponent<CharacterFather>().isGrounded = true;

                if (PlataformaActual != null)
                {
                    // Compares this object's height with the stairs' origin. At y 3 over stairs at
                    // y 1, the platform is switched off so the player can pass down through it; at
                    // or below the stairs, it stays on.
                    if (transform.position.y > col.transform.position.y)
                    {
                        PlataformaActual.GetComponent<BoxCollider2D>().enabled = false;
                        PlataformaActual.GetComponent<PlatformEffector2D>().enabled = false;
                    }
                    else
                    {
                        PlataformaActual.GetComponent<BoxCollider2D>().enabled = true;
                        PlataformaActual.GetComponent<PlatformEffector2D>().enabled = true;
                    }
                }
            }
            else
            {
                if (PlataformaActual != null)
                {
                    PlataformaActual.GetComponent<BoxCollider2D>().enabled = true;
                    PlataformaActual.GetComponent<PlatformEffector2D>().enabled = true;
                }
            }
        }
    }


    /// <summary>
    /// Si salimos de las escaleras se activan los booleanos y colliders que correspondan.
    /// </summary>
    /// <param name="col">Recibe los datos de estadísticas del primer elemento tocado </param>
    private void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.tag == "Stairs")
        {
            OnStairsBool = false;
            col.GetComponent<EdgeCollider2D>().isTrigger = true;
            Player.GetComponent<CharacterFather>().JumpBlock = false;

            Player.GetComponent<CharacterFather>().DesGrounded = false;
            // Sets gravity back to 1, whatever value it had before the stairs.
            Player.GetComponent<Rigidbody2D>().gravityScale = 1;
            Player.GetComponent<Rigidbody2D>().isKinematic = false;

            if (PlataformaActual != null)
            {
                PlataformaActual.GetComponent<BoxCollider2D>().enabled = true;
                PlataformaActual.GetComponent<PlatformEffector2D>().enabled = true;
            }
        }


        if (col.gameObject.tag == "Platforms")
        {
            PlataformaActual = null;
        }

    }
}
