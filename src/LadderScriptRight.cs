/*
 * Handles one side of a ladder for the father, who is the collider tagged "Padre". While he stands
 * in the trigger facing the ladder, a glow sprite shows and vertical input starts climbing. On
 * entry or when he turns to face it, a one-time snap is armed that places him on the ladder.
 * Climbing down makes the upper floor (SueloArriba) a trigger so he can pass through it. Climbing
 * also sets ObjectLiveManager.BlockLive so the fall does not cost lives. Leaving the trigger
 * undoes all of this and starts a short Block window.
 */
using UnityEngine;
using System.Collections;

public class LadderScriptRight : MonoBehaviour {

    public GameObject SueloArriba;
    public GameObject Player;
    public GameObject BrilloSpr;


    /// <summary>
    /// Armed when the father faces the ladder; while armed, the first vertical input moves him onto
    /// the ladder, and then it is cleared until he turns away and back or reaches the bottom again.
    /// </summary>
    private bool ActivarEscal;
    /// <summary>
    /// True for 1.2 seconds after the father leaves the trigger (see BlockTime), so upward input
    /// just after stepping off cannot restart the climb.
    /// </summary>
    private bool Block;


    /// <summary>
    /// Records that the father faced away from the ladder while inside the trigger; facing toward
    /// it again re-arms ActivarEscal.
    /// </summary>
    public bool Turned;
    /// <summary>
    /// Chooses which facing counts as toward this ladder: right when true, left when false. The two
    /// halves of each trigger method mirror each other on that test.
    /// </summary>
    public bool RightSide;
    void Awake()	{

        Turned = false;
        Block = false;
        ActivarEscal = false;

    }

    void OnTriggerEnter2D(Collider2D col) {

        if (RightSide) {

            if (col.gameObject.tag == "Padre" && !col.gameObject.GetComponent<CharacterFather>().FaceRight) {

                Turned = true;
            }
            if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().FaceRight) {

                Turned = false;

                ActivarEscal = true;

                // The father is put on the ladder at once on entry only if he is not moving
                // vertically and has no horizontal input; otherwise climbing starts in
                // OnTriggerStay2D.
                if (col.GetComponent<Rigidbody2D>().velocity.y == 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0) {

                    col.gameObject.GetComponent<CharacterFather>().OnLadder = true;


                }
            }
        }
        if (!RightSide) {

            if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().FaceRight) {

                Turned = true;
            }

            if (col.gameObject.tag == "Padre" && !col.gameObject.GetComponent<CharacterFather>().FaceRight) {

                Turned = false;

                ActivarEscal = true;

                if (col.GetComponent<Rigidbody2D>().velocity.y == 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0) {

                    col.gameObject.GetComponent<CharacterFather>().OnLadder = true;
                }
            }
        }

    }

    void OnTriggerStay2D(Collider2D col)
    {
        ///// ACTIVAR EL SPRITE SI EL PERSONAJE SE DIRIGE HACIA EL ESCALON (SI MIRA A LA DERECHA SE ACTIVA EL DERECHO 
        if (col.tag == "Padre")
        {

            // The glow shows only while he faces the ladder, e.g. RightSide true and FaceRight
            // true, and hides as soon as he turns away.
            if ((RightSide && col.gameObject.GetComponent<CharacterFather>().FaceRight)
                || (!RightSide && !col.gameObject.GetComponent<CharacterFather>().FaceRight))
            {

                BrilloSpr.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                BrilloSpr.GetComponent<SpriteRenderer>().enabled = false;
            }


        }

        //SI EL PERSONAJE NO ESTA EN SUELO, NO SE LE ACTIVA LA ANIMACIÓN DE ESCALAR
        if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().isGrounded)
        {

            col.gameObject.GetComponent<Animator>().SetBool("Escalando", false);
        }
        if (RightSide)
        {


            if (col.gameObject.tag == "Padre" && !col.gameObject.GetComponent<CharacterFather>().FaceRight)
            {

                ActivarEscal = false;
                Turned = true;
            }
            // Turning back after Turned re-arms the snap; because Turned is cleared here, the
            // block below also runs in the same call.
            if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().FaceRight && Turned)
            {

                ActivarEscal = true;
                Turned = false;
            }

            if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().FaceRight && !Turned)
            {


                Turned = false;


                // Any vertical input with no horizontal input turns off fall damage through
                // BlockLive. If the snap is armed, it also moves him to 0.22 units left of the
                // ladder's x, keeping his y.
                if (col.gameObject.GetComponent<CharacterFather>().InputY > 0 || col.gameObject.GetComponent<CharacterFather>().InputY < 0)
                {

                    if (col.gameObject.GetComponent<CharacterFather>().InputX == 0)
                    {

                        col.GetComponent<ObjectLiveManager>().BlockLive = true;

                        if (ActivarEscal)
                        {

                            col.GetComponent<Rigidbody2D>().MovePosition(new Vector2(this.gameObject.transform.position.x - 0.22f, col.transform.position.y));

                            ActivarEscal = false;
                        }

                    }

                }

                if (col.gameObject.GetComponent<CharacterFather>().InputY < 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0)
                {


                    col.gameObject.GetComponent<Animator>().SetBool("Escalando", true);
                    col.gameObject.GetComponent<CharacterFather>().OnLadder = true;
                    // Making the upper floor a trigger lets the father drop through it while
                    // climbing down; OnTriggerExit2D makes it solid again.
                    SueloArriba.GetComponent<BoxCollider2D>().isTrigger = true;

                    if (col.gameObject.GetComponent<CharacterFather>().isGrounded)
                    {

                        // Once grounded below the ladder object's own origin he is at the bottom,
                        // so the climbing pose ends and the snap is re-armed for the next climb.
                        if (col.transform.position.y < transform.position.y)
                        {
                            col.gameObject.GetComponent<Animator>().SetBool("Escalando", false);
                            ActivarEscal = true;
                        }
                    }
                }

                // Climbing up is refused while Block is set.
                if (col.gameObject.GetComponent<CharacterFather>().InputY > 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0 && !Block)
                {

                    col.gameObject.GetComponent<Animator>().SetBool("Escalando", true);
                    col.gameObject.GetComponent<CharacterFather>().OnLadder = true;

                }

            }
        }
        // Mirror of the branch above for a ladder climbed while facing left; the snap uses the
        // same -0.22 offset.
        if (!RightSide)
        {

            if (col.gameObject.tag == "Padre" && col.gameObject.GetComponent<CharacterFather>().FaceRight)
            {


                ActivarEscal = false;
                Turned = true;
            }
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

                    if (col.gameObject.GetComponent<CharacterFather>().InputX == 0)
                    {

                        col.GetComponent<ObjectLiveManager>().BlockLive = true;

                        if (ActivarEscal)
                        {

                            col.GetComponent<Rigidbody2D>().MovePosition(new Vector2(this.gameObject.transform.position.x - 0.22f, col.transform.position.y));

                            ActivarEscal = false;
                        }

                    }

                }

                if (col.gameObject.GetComponent<CharacterFather>().InputY < 0 && col.gameObject.GetComponent<CharacterFather>().InputX == 0)
                {


                    col.gameObject.GetComponent<Animator>().SetBool("Escalando", true);
                    col.gameObject.GetComponent<CharacterFather>().OnLadder = true;
                    SueloArriba.GetComponent<BoxCollider2D>().isTrigger = true;

                    if (col.gameObject.GetComponent<CharacterFather>().isGrounded)
                    {

                        if (col.transform.position.y < transform.position.y)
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
    }

    void OnTriggerExit2D(Collider2D col) {


        if (col.tag == "Padre") {

            BrilloSpr.GetComponent<SpriteRenderer>().enabled = false;
        }

        if (RightSide && col.gameObject.tag == "Padre") {

            Turned = false;

            // Starts the Block window so that upward input right after leaving cannot set OnLadder
            // again.
            StartCoroutine(BlockTime());

            col.gameObject.GetComponent<Animator>().SetBool("Escalando", false);

            // Velocity is zeroed only when none of these jump or fall animation tags is active, so
            // stepping off stops him, while a jump or fall off the ladder keeps its momentum.
            if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("SaltoCorr")) {

                if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("SaltoSin")) {

                    if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Falling2")) {

                        if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("falling"))
                        {

                            col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                        }
                    }
                }
            }
            // Leaving always ends ladder mode, turns fall damage back on and restores the upper
            // floor's solid collider.
            col.gameObject.GetComponent<CharacterFather>().OnLadder = false;
            col.GetComponent<ObjectLiveManager>().BlockLive = false;
            SueloArriba.GetComponent<BoxCollider2D>().isTrigger = false;
        }

        if (!RightSide && col.gameObject.tag == "Padre") {

            Turned = false;

            StartCoroutine(BlockTime());

            col.gameObject.GetComponent<Animator>().SetBool("Escalando", false);

            // This side checks the tag TagSalto instead of the two jump tags used by the
            // right-side branch.
            if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("TagSalto")) {


                if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("Falling2")) {

                    if (!col.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("falling")) {

                        col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                    }
                }
            }
            col.gameObject.GetComponent<CharacterFather>().OnLadder = false;
            col.GetComponent<ObjectLiveManager>().BlockLive = false;
            SueloArriba.GetComponent<BoxCollider2D>().isTrigger = false;
        }

    }

    /// <summary>
    /// Holds Block for 1.2 seconds and then clears it.
    /// </summary>
    IEnumerator BlockTime() {


        Block = true;
        yield return new WaitForSeconds(1.2f);
        Block = false;
    }

}
