using UnityEngine;

public class CharacterCKid : MonoBehaviour 
{

	//Hide
	private Hide hideistrue;

	//inputs y movimientos
	[HideInInspector] public float InputX;
	[HideInInspector] public float InputY;
	public float moveSpeed;
	public LayerMask LayersSuelo;
	public float sprintMultiplier;
	public float sprintDelay;
	private float sprintTimer;
	public float initialJumpForce;
	public float VelEsc;
	public float VelActEsc;
	private bool jumpedDuringSprint;
	private bool playerJumped;
	public bool DesGrounded;
	public bool OnLadder;
	public bool objectup;
	public bool Crawled;
	public bool Keys;
	public bool MovAct = true;
	public bool jump = true;
	//e pulsada en Update: vale durante el siguiente paso de fisica, donde la leen los triggers
	public static bool actuar;
	private bool pulsadoE;

	//raycast up and down
	public Transform m_GroundCheckUpIzq;
	public Transform m_GroundCheckUpDer;
	public Transform m_GroundCheckDownIzq;
	public Transform m_GroundCheckDownDer;

	//Block Crawl
	public bool BlockCrawl = true;

	//Animaciones
	private Animator m_Anim;

	//estado del jugador
	private bool FaceRight = true;
	private bool isGrounded;
	private Rigidbody2D m_Rigidbody2D;

	//componente
	private BoxCollider2D b;

	//public gm
	public GameObject DetectaEnemigos;

	// Use this for initialization
	void Awake ()
	{		
		m_Rigidbody2D     = GetComponent<Rigidbody2D>();
	}

	
	// Update is called once per frame
	void Update ()
	{
		//inputs
		InputX = Input.GetAxis("Horizontal");
		InputY = Input.GetAxis ("Vertical");
		
		//comprobador de suelo
		isGrounded = Physics2D.Linecast(m_GroundCheckUpIzq.position, m_GroundCheckDownIzq.position, LayersSuelo) 
		|| Physics2D.Linecast(m_GroundCheckUpDer.position, m_GroundCheckDownDer.position, LayersSuelo);

		if(Input.GetButtonDown("Jump") &&  isGrounded && MovAct && jump) {

			playerJumped = true;
		}

		if(Input.GetKeyDown ("e")) {

			pulsadoE = true;
		}

		if (Input.GetButtonDown("Horizontal")) 
		{
			sprintTimer = Time.time;
			jumpedDuringSprint = false;
		}
			
		//Movimiento Escaleras
		if (OnLadder) {
			GetComponent<Rigidbody2D> ().gravityScale = 0;
			VelEsc = VelActEsc * InputY;
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, VelEsc);
		} 
		if (!OnLadder) {
			GetComponent<Rigidbody2D> ().gravityScale = 1;
		}
		
		//Crawl
		if (MovAct && isGrounded && !BlockCrawl)
		{
			if (Input.GetKeyDown (KeyCode.C) && !Crawled) 
			{
				GetComponent<BoxCollider2D> ().enabled = false;
				moveSpeed = 40;
				jump = false;
				Crawled = true;
			} 
			else if (Input.GetKeyDown (KeyCode.C) && Crawled) 
			{
				GetComponent<BoxCollider2D> ().enabled = true;
				moveSpeed = 90;
				jump = true;
				Crawled = false;
			}
				
	}
	}

	//Facedir e input en wall
	void FixedUpdate()
	{
		if (MovAct) 
		{
			if (InputX > 0 && !FaceRight && isGrounded) 
			{
				Flip();
			} 
			else if (InputX < 0 && FaceRight && isGrounded)
			{
				Flip();
			}
		}
		//Sprint
		if (Input.GetKey (KeyCode.LeftShift) && Time.time - sprintTimer > sprintDelay && isGrounded || jumpedDuringSprint ) 
		{
			if(MovAct)
			{
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (Input.GetAxis ("Horizontal") * moveSpeed * Time.deltaTime * sprintMultiplier, GetComponent<Rigidbody2D> ().velocity.y);

				if (playerJumped == true) 
				{
					jumpedDuringSprint = true;
				}

			}
		} 
		//Normal
		else if ( isGrounded && MovAct)
		{
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (Input.GetAxis ("Horizontal") * moveSpeed * Time.deltaTime, GetComponent<Rigidbody2D> ().velocity.y);

		}
		
		if(playerJumped) {
			GetComponent<Rigidbody2D>().AddForce (new Vector2(0, initialJumpForce));
			playerJumped = false;
		}
		actuar = pulsadoE;
		pulsadoE = false;
	
	}
	//SI el trigger esta en el arbusto de las cajas desactiva el raycast del pasillo y al salir lo reactiva
	void OnTriggerStay2D (Collider2D col) 
	{
		if (col.gameObject.tag == "Crawlblock") 
		{
			if (Crawled) 
			{
				DetectaEnemigos.GetComponent<BoxCollider2D>().enabled = false;
			} 
			BlockCrawl = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D col) 
	{
		if (col.gameObject.tag == "Crawlblock") 
		{
			DetectaEnemigos.GetComponent<BoxCollider2D>().enabled = true;
			BlockCrawl = false; 
		}
		
	}

	//cambia el facedir
	private void Flip()
	{
		FaceRight = !FaceRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
}
