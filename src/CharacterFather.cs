/*
 * Drives the player body. Update turns keys and axes into InputX and InputY, checks the ground
 * with two line casts, starts jumps, swaps step clips and picks the fall, hang and grab
 * animations. FixedUpdate turns InputX into Rigidbody2D velocity, applies the queued jump force
 * and eases the body up onto a ledge. MovAct is the shared movement lock: branches here, the
 * coroutines and the animation-event hooks set it false and later true, and while it is false
 * input is zero. Trigger and collision tags feed the ladder, stairs, push and moving-platform
 * state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterFather : MonoBehaviour
{
    public float InputX;
    public float InputY;
    public float moveSpeed;
    public LayerMask LayersSuelo;
    public float sprintMultiplier;
    public float sprintDelay;
    /// <summary>
    /// Time of the last horizontal press; a sprint starts only once sprintDelay seconds have passed
    /// since then and the body is grounded.
    /// </summary>
    private float sprintTimer;
    /// <summary>
    /// Set when a jump is queued during a sprint step; on its own it makes the sprint test in
    /// FixedUpdate pass, so sprint speed is kept in the air. It is cleared at the next horizontal
    /// press.
    /// </summary>
    private bool jumpedDuringSprint;
    public bool Sprinting;
    public bool BlockSprint;
    public bool BlockSprintCloset;

    public float initialJumpForce;
    public bool FaceRight = true;
    private bool playerJumped;
    public Transform m_GroundCheckUpIzq;
    public Transform m_GroundCheckUpDer;
    public Transform m_GroundCheckDownIzq;
    public Transform m_GroundCheckDownDer;

    public bool isGrounded;

    public AudioClip FXPasos;
    public AudioClip FXCorrer;
    public AudioClip FXSubirEscalera;
    public bool Saltando1 = false;
    public bool Cayendo1 = false;
    public bool OneTime = true;

    public bool Corriendo = false;

    private Rigidbody2D Rigidbody2D;

    public bool AnimationBlock = false;
    public bool MovAct = true;

    //Bools

    public bool JumpBlock = false;

    public bool JumpBlockAgain = false;

    public bool JumpBlock2 = false;

    public bool Grabbed = false;

    public bool KillCharac = false;

    bool GrabToLad = false;

    public Vector2 positionGrab;

    bool CountStart = false;

    public bool ColIz = false;

    private float ClimbAnimationTime = 1.0f;

    public bool DesGrounded = false;

    public float VelEsc;
    public float VelActEsc;

    public float VelEscDiagonal;
    public float VelEscDiagonalAct;

    public bool OnLadder = false;

    bool OnLadder2 = false;

    public bool OnStairs = false;

    bool OnStairs2 = false;

    public GameObject Escalera;

    Animator Anim;

    bool ActivarAnimArm;

    /// <summary>
    /// Action-key latch: set by e or Fire1 and cleared by the interaction scripts. Being static, it
    /// is shared by every instance and keeps its value across scene loads, which is why Awake
    /// resets it.
    /// </summary>
    public static bool actuar;

    /// <summary>
    /// Public flags set in the Inspector are overwritten here, so each of them starts from these
    /// values.
    /// </summary>
    void Awake()
    {
        actuar = false;

        Sprinting = false;
        BlockSprint = false;
        BlockSprintCloset = false;
        playerJumped = false;

        Saltando1 = false;
        Cayendo1 = false;
        OneTime = true;  
        Corriendo = false;
        FaceRight = true;

        AnimationBlock = false;
        MovAct = true;

        JumpBlock = false;
        JumpBlockAgain = false;
        JumpBlock2 = false;

        Grabbed = false;

        KillCharac = false;

        GrabToLad = false;

        CountStart = false;

        ColIz = false;

        DesGrounded = false;

        OnLadder = false;
        OnLadder2 = false;

        OnStairs = false;
        OnStairs2 = false;
    }

    /// <summary>
    /// Anim is cached here, and Update relies on it; Unity runs Start before the first Update.
    /// </summary>
    void Start()
    {
        GetComponent<AudioSource>().Play();
        Anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (DesGrounded == false)
        {
            // The body counts as grounded when either line from an upper to a lower check point
            // hits a LayersSuelo collider; while DesGrounded is true, the last value is kept.
            isGrounded = Physics2D.Linecast(m_GroundCheckUpIzq.position, m_GroundCheckDownIzq.position, LayersSuelo) ||
                           Physics2D.Linecast(m_GroundCheckUpDer.position, m_GroundCheckDownDer.position, LayersSuelo);       
        }

        // This runs before input is read, and the read below is skipped while MovAct is false, so
        // a locked body gets zero input and an idle Velocidad on every frame.
        if (MovAct == false)
        {
            InputX = 0;
            InputY = 0;
            Anim.SetFloat("Velocidad", 0.0f);
        }

        // While Muerte is false, input stays zero, the body is halted and PadreMuerte is played
        // again on every frame.
        if (GetComponent<ObjectLiveManager>().Muerte == true)
        {
            if (Input.GetKeyDown("e") || Input.GetButtonDown("Fire1"))
            {
                actuar = true; 
            }


            if (MovAct == true)
            {
                InputX = Input.GetAxis("Horizontal");

                InputY = Input.GetAxis("Vertical");


                // Keys override the axis: w and s give full vertical input, and a and d give ±0.5
                // for walking or ±1 while Sprinting. d is checked after a, so holding both gives
                // the positive value.
                if (Input.GetKey("w"))
                {
                    InputY = 1.0f;
                }

                if (Input.GetKey("s"))
                {
                    InputY = -1.0f;
                }

                if (Input.GetKey("a") && !Sprinting)
                {
                    InputX = -0.5f;
                }

                if (Input.GetKey("d") && !Sprinting)
                {
                    InputX = 0.5f;
                }

                // Because a and d give ±1 while Sprinting, that value keeps the sprint test in
                // FixedUpdate passing after Shift is released. It ends once the keys are released
                // and the axis drops below 1.
                if (Input.GetKey("a") && Sprinting)
                {
                    InputX = -1.0f;
                }

                if (Input.GetKey("d") && Sprinting)
                {
                    InputX = 1.0f;
                }
            }
        }
        else
        {
            InputX = 0;
            InputY = 0;
            Anim.SetFloat("Velocidad", 0.0f);

            GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);

            Anim.Play("PadreMuerte");
           
        }


        // A jump needs ground, free movement, every jump block clear and no jump animation
        // running. JumpBlockAgain is set once the force is applied and cleared by the BoolFallOff
        // animation hook.
        if (Input.GetButtonDown("Jump") && isGrounded == true && MovAct == true && JumpBlock == false && JumpBlockAgain == false && JumpBlock2 == false && Anim.GetBool("Saltando") == false)
        {
            // Only sprint input goes beyond 0.5, so walking at exactly ±0.5 takes the SaltoNormal
            // branch. Both branches lock movement until Jumping gives it back 0.2 s later.
            if (InputX > 0.5 || InputX < -0.5)
            {
                MovAct = false;
                Anim.Play("SaltoCorriendo");
                Anim.SetBool("Saltando", true);
            }
            if (InputX <= 0.5 && InputX >= -0.5)
            {
                MovAct = false;
                Anim.Play("SaltoNormal");
                Anim.SetBool("Saltando", true);
            }

            StartCoroutine(Jumping());

            // The jump is queued here and applied once in FixedUpdate, the physics step.
            playerJumped = true;
        }

        // Each clip swap stops the source; the isPlaying check below starts it again with the new
        // clip.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsTag("LadderSystem") && GetComponent<AudioSource>().clip != FXSubirEscalera)
        {
            GetComponent<AudioSource>().clip = FXSubirEscalera;

            GetComponent<AudioSource>().pitch = 0.9f;
            GetComponent<AudioSource>().Stop();
        }

        // ±1 comes only from sprint keys or a full axis, so it selects the running clip; values
        // strictly between 0.1 and 1 select the walking clip at pitch 1.3.
        if (InputX == 1.0f || InputX == -1.0f)
        {
            if (GetComponent<AudioSource>().clip != FXCorrer)
            {
                GetComponent<AudioSource>().clip = FXCorrer;

                GetComponent<AudioSource>().pitch = 1.0f;
                GetComponent<AudioSource>().Stop();
            }
        }

        if ((InputX > 0.1 && InputX < 1.0f) || ((InputX < -0.1 && InputX > -1.0f)))
        {
            if (GetComponent<AudioSource>().clip != FXPasos)
            {
                GetComponent<AudioSource>().clip = FXPasos;

                GetComponent<AudioSource>().pitch = 1.3f;
                GetComponent<AudioSource>().Stop();
            }
        }

            if (GetComponent<AudioSource>().isPlaying == false)
            {
                GetComponent<AudioSource>().Play();
            }
            // Silences steps on a ladder state with no vertical speed, when airborne away from a
            // ladder, or when standing still on the ground. It comes after the restart, so it wins
            // in the same frame.
            if ((GetComponent<Rigidbody2D>().velocity.y == 0 && Anim.GetCurrentAnimatorStateInfo(0).IsTag("LadderSystem") == true) || ((isGrounded == false && Anim.GetCurrentAnimatorStateInfo(0).IsTag("LadderSystem") == false) || (InputX == 0 && isGrounded == true)))
            {
                GetComponent<AudioSource>().Stop();
            }
       

        // Landing after a fall or a jump raises the soft-landing sound once and sets OneTime
        // again, so the next fall can start Falling.
        if ((Cayendo1 == true) && isGrounded == true)
        { 
            SoundMusic.boolsoundCaidaSuave = true;
            Cayendo1 = false;
            OneTime = true;  
        }

        if ((Saltando1 == true) && isGrounded == true)
        {
            SoundMusic.boolsoundCaidaSuave = true;
            Saltando1 = false;
            OneTime = true;   
        }


        if (Input.GetButtonDown("Horizontal") || Input.GetKeyDown("a")|| Input.GetKeyDown("d"))
        {
           
            // Every new horizontal press restarts the sprint delay; with sprintDelay 0.5, a sprint
            // begins only 0.5 s after the last press.
            sprintTimer = Time.time;
            jumpedDuringSprint = false;
        }

        // Pressing down while hanging lets go: to a ladder if a GrabToL trigger is being touched,
        // otherwise to the ground. Physics is switched back on and all jump blocks are cleared.
        if (Input.GetKeyDown("s") || Input.GetAxis("Vertical") == -1)
        {
            if (Grabbed == true)
            {
                JumpBlock2 = false;
                JumpBlockAgain = false;
                JumpBlock = false;             

                if (GrabToLad == true)
                {
                    StartCoroutine("GrabToLadder");
                }
                if (GrabToLad == false)
                {
                    StartCoroutine("GrabToGround");
                }

                GetComponent<Rigidbody2D>().isKinematic = false;

                Grabbed = false;
            }
        }

        // Pressing up while hanging starts the climb; CountStart makes FixedUpdate ease the body
        // onto the ledge until GrabToClimb clears it.
        if (Input.GetKeyDown("w") || Input.GetAxis("Vertical") == 1)
        {
            if (Grabbed == true)
            {
                Anim.SetBool("Saltando", false);

                JumpBlock2 = false;
                JumpBlockAgain = false;
                JumpBlock = false;

                InputX = 0.0f;
                Anim.Play("Escalando");

                StartCoroutine("GrabToClimb");
                
                CountStart = true;
                Grabbed = false;                
            }
        }   

        // On a ladder whose LadderScriptRight.Turned is false, gravity is removed and vertical
        // speed follows input. For example, VelActEsc 2 and InputY -1 give a velocity of (0, -2).
        // Movement-tagged states are left alone.
        if (OnLadder == true && Escalera.gameObject.GetComponent<LadderScriptRight>().Turned == false)
        {   if (!Anim.GetCurrentAnimatorStateInfo(0).IsTag("Movement"))
            {
                if (!Anim.GetCurrentAnimatorStateInfo(0).IsTag("Falling2"))
                {
                    Anim.SetBool("CayendoAEscaleras", true);
                }
                JumpBlock = true;
                if (isGrounded == false)
                {
                    InputX = 0;
                }
                GetComponent<Rigidbody2D>().gravityScale = 0.0f;
                VelEsc = VelActEsc * InputY;
                GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, VelEsc);

            }
        }

        // Off the ladder, normal gravity returns and jumping is allowed again, unless DesGrounded
        // is set.
        if (OnLadder == false && DesGrounded == false)
        {
            JumpBlock = false;
            GetComponent<Rigidbody2D>().gravityScale = 1.0f;
        }

        // Any input short of ±1 ends the sprint state.
        if (InputX < 1.0f && InputX > -1.0f)
        {
            Sprinting = false;
        }

        Anim.SetFloat("EscaleraFloat", InputY);

        // Landing in CayendoFinal locks the body for 0.5 s through QuitarMovAct.
        if (Anim.GetCurrentAnimatorStateInfo(0).IsName("CayendoFinal") && isGrounded == true)
        {
            MovAct = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
            StartCoroutine(QuitarMovAct());
        }

        // Being airborne outside the window, climb, jump and hang states, and away from stairs and
        // ladder-block triggers, counts as falling. Cayendo plays every frame, and Falling starts
        // once per fall, guarded by OneTime.
        if (isGrounded == false)
        {
            if (Anim.GetCurrentAnimatorStateInfo(0).IsTag("Ventana") == false)
            {
                if (Anim.GetCurrentAnimatorStateInfo(0).IsTag("Esc") == false)
                {
                    if (Anim.GetCurrentAnimatorStateInfo(0).IsTag("SaltoCorr") == false)
                    {
                        if (Anim.GetCurrentAnimatorStateInfo(0).IsTag("SaltoSin") == false)
                        {
                            if (Anim.GetBool("Colgando") == false)
                            {
                                if(OnStairs2 == false && OnLadder2 == false)
                                {
                                    if (OneTime == true)
                                    {
                                        StartCoroutine(Falling());
                                        OneTime = false;
                                    }

                                    Anim.Play("Cayendo");                                    
                                }
                            }
                        }
                    }
                }
            }
        }


        if (isGrounded == true)
        {
            Anim.SetBool("CayendoAEscaleras", false);

            Anim.SetBool("TocandoSuelo", true);
        }
        else
        {
            Anim.SetBool("TocandoSuelo", false);
        }

        

        // Pushing either object blocks jumping. This comes after the ladder step that clears
        // JumpBlock, so the block holds within the frame.
        if (Anim.GetBool("EmpujarCamilla") == true || Anim.GetBool("EmpujarArmario") == true)
        {
            JumpBlock = true;
        }

        if (Grabbed == true)
        {
            Saltando1 = false;
            Anim.SetBool("Escalando", false);
            Anim.SetBool("Colgando", true);
        }

        else
        {
            Anim.SetBool("Colgando", false);
        }

        if (Anim.GetBool("Colgando") == true)
        {
            Anim.Play("PadreColgando");
        }

        // While the Cogiendo bool is on, the body is held still; BoolCogiendoOff clears the bool
        // and gives movement back.
        if (Anim.GetBool("Cogiendo") == true)
        {
            Anim.Play("PadreCogiendo");
            MovAct = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
        }
    }
	

    void FixedUpdate()
    {
        if (MovAct == true)
        {
            // Facing changes only on the ground, with movement free and outside cog2 states, so
            // the body keeps its facing through a jump.
            if (!Anim.GetCurrentAnimatorStateInfo(0).IsTag("cog2"))
            {
                if (InputX > 0 && FaceRight == false && isGrounded == true)
                {
                    Flip();
                }
                else if (InputX < 0 && FaceRight == true && isGrounded == true)
                {
                    Flip();
                }
            }
        }      

        bool sprintApplied = false;

        // Because && binds tighter than ||, this reads as (Shift or full input) and delay passed
        // and grounded, or jumpedDuringSprint alone.
        if ((Input.GetKey(KeyCode.LeftShift) || InputX == 1.0f || InputX == -1.0f) && (Time.time - sprintTimer > sprintDelay && isGrounded) || jumpedDuringSprint)
        {
            if (MovAct == true)
            {
                if (!(Anim.GetCurrentAnimatorStateInfo(0).IsTag("ColgandoPadre1")))
                {
                    if (!(Anim.GetCurrentAnimatorStateInfo(0).IsTag("Esc")) && BlockSprint == false && BlockSprintCloset == false)
                    {
                        if (!Anim.GetCurrentAnimatorStateInfo(0).IsTag("cog2"))
                        {
                            if (AnimationBlock == false)
                            {
                                Anim.SetFloat("Velocidad", InputX);
                            }
                            Sprinting = true;
                            // Time.deltaTime inside FixedUpdate is the fixed step. For example,
                            // InputX 1, moveSpeed 300, sprintMultiplier 2 and a 0.02 s step give
                            // 12 units/s, and the vertical speed is kept.
                            GetComponent<Rigidbody2D>().velocity = new Vector2(InputX * moveSpeed * Time.deltaTime * sprintMultiplier, GetComponent<Rigidbody2D>().velocity.y);
                            // This runs before the queued jump is used further down, so a jump
                            // made from a sprint still finds playerJumped true here.
                            if (playerJumped == true)
                            {
                                jumpedDuringSprint = true;
                            }
                            sprintApplied = true;
                        }
                    }
                }
            }
        }

        if (sprintApplied == false)
        {
            if (!(Anim.GetCurrentAnimatorStateInfo(0).IsTag("ColgandoPadre1")))
            {
                if (!(Anim.GetCurrentAnimatorStateInfo(0).IsTag("Esc")))
                {
                    if (!Anim.GetCurrentAnimatorStateInfo(0).IsTag("cog2") && MovAct == true)
                    {
                        Sprinting = false;

                        // Walking speed is set only on the ground; in the air without a sprint,
                        // horizontal speed stays as it was. The same example without the
                        // multiplier and with InputX 0.5 gives 3 units/s.
                        if (isGrounded == true && MovAct == true)
                        {
                            if (AnimationBlock == false)
                            {
                                Anim.SetFloat("Velocidad", InputX);
                            }
                            GetComponent<Rigidbody2D>().velocity = new Vector2(InputX * moveSpeed * Time.deltaTime, GetComponent<Rigidbody2D>().velocity.y);
                        }
                    }
                }
            }
        }

        if (playerJumped == true)
        {
            // The force is added in a single step with the default ForceMode2D.Force, so the
            // resulting push depends on initialJumpForce and the step length.
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, initialJumpForce));

            JumpBlockAgain = true;

            playerJumped = false;
        }

        if (CountStart == true)
        {
            if (ColIz == true)
            {
                // Lerp closes a fixed share of the remaining gap on each step: ClimbAnimationTime
                // 1 and a 0.02 s step move the body 4% of the way toward a point 0.3 to the side
                // of and 1.3 above positionGrab.
                Vector2 endPos = positionGrab + new Vector2(0.3f, 1.3f);
                Vector2 curPos = transform.position;

                transform.position = Vector2.Lerp(curPos, endPos, ClimbAnimationTime * 2.0f * Time.deltaTime);           
            }

            if (ColIz == false)
            {
                Vector2 endPos = positionGrab + new Vector2(-0.3f, 1.3f);
                Vector2 curPos = transform.position;

                transform.position = Vector2.Lerp(curPos, endPos, ClimbAnimationTime * 2.0f * Time.deltaTime);
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "GrabToL")
        {
            GrabToLad = false;
        }

        if(col.gameObject.tag == "ActStairs")
        {
            OnStairs2 = false;
        }

        if(col.gameObject.tag == "LadderBlock")
        {
            OnLadder2 = false;
        }

        if (col.gameObject.tag == "KillP")
        {
            KillCharac = false;
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "GrabToL")
        {
            GrabToLad = true;
        }

        if (col.gameObject.tag == "KillP")
        {
            KillCharac = true;
        }

        if(col.gameObject.tag == "Ladder")
        {
            Escalera = col.gameObject;
        }

        if (col.gameObject.tag == "ActStairs")
        {
            OnStairs2 = true;
        }

        if (col.gameObject.tag == "LadderBlock")
        {
            OnLadder2 = true;
        }

        if (col.gameObject.tag == "ActiveAnim")
        {
            if (FaceRight == true)
            {
                ActivarAnimArm = true;
            }
        }

        // While on a ladder, any Platform collider touched is turned into a trigger, letting the
        // body pass through it.
        if (OnLadder == true && col.gameObject.tag == "Platform" )
		{
			col.GetComponent<BoxCollider2D>().isTrigger = true;
		
				}

	}    

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.gameObject.tag == "Stairs")
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0.0f);
        }

        if (col.gameObject.tag == "PushObjects")
        {
            Anim.SetBool("EmpujarArmario", false);
            GetComponent<SpriteRenderer>().flipX = true;
        }

        if (col.gameObject.tag == "PushObjects2")
        {
            Anim.SetBool("EmpujarCamilla", false);
        }

        if (col.gameObject.tag == "MobilePlatform")
        {
            transform.parent = null;
        }
    }

    void OnCollisionStay2D(Collision2D col)
    {

        if (col.gameObject.tag == "PushObjects2")
        {
            // EmpujarCamilla is driven only while facing left, and EmpujarArmario only while
            // facing right after an ActiveAnim trigger has set ActivarAnimArm. Facing the other
            // way plays PadreIdle and unblocks the sprint.
            if (FaceRight == false)
            {
                BlockSprint = true;
                Anim.SetBool("EmpujarCamilla", true);
                Anim.Play("empujarCamilla");
            }

            else
            {
                BlockSprint = false;
                Anim.Play("PadreIdle");
                Anim.SetBool("EmpujarCamilla", false);
            }    
        }

        if (col.gameObject.tag == "PushObjects" && ActivarAnimArm == true)
        {
            if (FaceRight == true)
            {
                GetComponent<SpriteRenderer>().flipX= false;
                BlockSprintCloset = true;
                Anim.SetBool("EmpujarArmario", true);
                Anim.Play("empujarArmario");
               
            }

            else
            {
                BlockSprintCloset = false;
                Anim.Play("PadreIdle");
                Anim.SetBool("EmpujarArmario", false);
                GetComponent<SpriteRenderer>().flipX = true;
            }

        }

        // Making a MobilePlatform the parent on contact lets the body ride along with it; leaving
        // the collision unparents it.
        if (col.gameObject.tag == "MobilePlatform")
        {
            transform.parent = col.transform;
        }
    }

    /// <summary>
    /// The 0.2 s wait lets the body leave the ground before Saltando1 arms the landing check, which
    /// would otherwise fire at once.
    /// </summary>
    IEnumerator Jumping()
    {

        yield return new WaitForSeconds(0.2f);
        Saltando1 = true;
        MovAct = true;

    }

    IEnumerator Falling()
    {

        yield return new WaitForSeconds(0.2f);
        Cayendo1 = true;
        Saltando1 = false;

    }

    IEnumerator GrabToGround()
    {
        Anim.Play("PadreSoltandose");
        yield return new WaitForSeconds(0.4f);
        MovAct = true;
    }

    IEnumerator GrabToLadder()
    {
        Anim.SetBool("Colgando", false);
        Anim.SetBool("Escalando", true);
        yield return new WaitForSeconds(0.1f);
        MovAct = true;
    }

    IEnumerator QuitarMovAct()
    {
        yield return new WaitForSeconds(0.5f);
        MovAct = true;
    }

    /// <summary>
    /// Clears Grabbed, waits ClimbAnimationTime for the ledge ease-in, then stops it and re-enables
    /// physics, and gives movement back 0.25 s later.
    /// </summary>
    IEnumerator GrabToClimb()
    {
        Grabbed = false;     
        yield return new WaitForSeconds(ClimbAnimationTime);
        CountStart = false;

        GetComponent<Rigidbody2D>().isKinematic = false;
        yield return new WaitForSeconds(0.25f);
        MovAct = true;

    }

    /// <summary>
    /// Negating localScale.x mirrors the object and everything parented to it.
    /// </summary>
    public void Flip()
    {    
        FaceRight = !FaceRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}
