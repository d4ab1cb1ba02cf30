/*
 * A 2D ladder trigger lets the object tagged "Padre" climb when it faces left and gives vertical
 * input with no horizontal input. The enter and stay callbacks set the CharacterFather's OnLadder
 * flag and the "Escalando" animator bool, and they switch the upper floor's collider to trigger
 * mode. The private flags track changes of facing and arm a one-time snap to the ladder's x. Exit
 * undoes these settings and starts a 1.2-second block on climbing upward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LadderScript : MonoBehaviour
{
    //Public
    public GameObject SueloArriba;
    public GameObject Player;
    
    //Private
    private bool ActivarEscal;
    private bool Block;
    /// <summary>
    /// True while the character faces right; turning back left re-arms the snap.
    /// </summary>
    public bool Turned;

    void Awake()
    {
        Block = false;
        Turned = false;
        ActivarEscal = false;
    }

    void OnTriggerEnter2D(Collider2D col)        // Al entrar a un trigger
    {
        if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().FaceRight)
        {
            Turned = true;
        }
        if (col.gameObject.tag == "Padre" && !col.gameObject.GetComponent<CharacterFather>().FaceRight)
        {
            Turned = false;
            ActivarEscal = true;
            // Attaches on entry only when the body has no vertical velocity and no horizontal
            // input, so jumping or walking through the trigger does not attach it.
            if(col.GetComponent<Rigidbody2D>().velocity.y == 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0)
            {
                col.gameObject.GetComponent<CharacterFather>().OnLadder = true;
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().FaceRight)
        {
            ActivarEscal = false;
            Turned = true;
        }
        // This check clears Turned, so the next check in the same call sees !Turned and also runs.
        if (col.gameObject.tag == "Padre" && !col.gameObject.GetComponent<CharacterFather>().FaceRight && Turned)
        {
            ActivarEscal = true;
            Turned = false;
        }
        if (col.gameObject.tag == "Padre" && !col.gameObject.GetComponent<CharacterFather>().FaceRight && !Turned)
        {
            Turned = false;
            if (col.gameObject.GetComponent<CharacterFather>().InputY > 0 || col.gameObject.GetComponent<CharacterFather>().InputY < 0)
            {
                if(col.gameObject.GetComponent<CharacterFather>().InputX == 0)
                {
                    col.gameObject.GetComponent<ObjectLiveManager>().BlockLive = true;

                    if(ActivarEscal)
                    {
                        
                        // Keeps the current y and moves x 0.22 left of the ladder's position; for
                        // example, a ladder at x = 5 gives 4.78. Clearing the flag makes the snap
                        // happen once per arming.
                        col.GetComponent<Rigidbody2D>().MovePosition(new Vector2(this.gameObject.transform.position.x - 0.22f, col.transform.position.y));
                        ActivarEscal = false;
                    }
                }
            }
            
            if (col.gameObject.GetComponent<CharacterFather>().InputY < 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0)
            {
                col.gameObject.GetComponent<Animator>().SetBool("Escalando", true);
                col.gameObject.GetComponent<CharacterFather>().OnLadder = true;
                // As a trigger, the upper floor stops blocking the player, so they can pass down
                // through it.
                SueloArriba.GetComponent<BoxCollider2D>().isTrigger = true;
                if (col.gameObject.GetComponent<CharacterFather>().isGrounded)
                {
                    // Grounded below the ladder's pivot while pressing down ends the climbing
                    // animation and re-arms the snap.
                    if(col.transform.position.y < transform.position.y)
                    {
                        col.gameObject.GetComponent<Animator>().SetBool("Escalando", false);
                        
                        ActivarEscal = true;
                    }
                }
            }

            if (col.gameObject.GetComponent<CharacterFather>().InputY > 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0 && !Block)
            {
                col.gameObject.GetComponent<Animator>().SetBool("Escalando", true);
                col.gameObject.GetComponent<CharacterFather>().OnLadder = true;
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)         // saliendo se haya un objeto
    {
        if(col.gameObject.tag == "Padre")
        {
            Turned = false;
            StartCoroutine(BlockTime());
            col.gameObject.GetComponent<Animator>().SetBool("Escalando", false);
            
            // Velocity is zeroed only when the current layer-0 state has none of these three tags,
            // so jumping or falling motion is kept on leaving.
            if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("TagSalto"))
            {
                if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Falling2"))
                {
                    if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("falling"))
                    {
                        col.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);   
                    }
                }
            }
            col.gameObject.GetComponent<CharacterFather>().OnLadder = false;
            col.gameObject.GetComponent<ObjectLiveManager>().BlockLive = false;
            // Makes the upper floor solid again.
            SueloArriba.GetComponent<BoxCollider2D>().isTrigger = false;
        }
    }

    /// <summary>
    /// Each exit starts its own coroutine, and each one clears Block when its 1.2 seconds end.
    /// </summary>
    IEnumerator BlockTime()
    {
        Block = true;
        yield return new WaitForSeconds(1.2f);
        Block = false;
    }
}
