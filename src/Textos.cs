using UnityEngine;

/// <summary>
/// Cuando lo cojemos por ejemplo, el documento datos, hacemos que nos aparezcan los textos
/// correspondientes.
/// </summary>
public class Textos : MonoBehaviour
{

    public GameObject Player;

    public string TextoActual;
    int siguienteTexto = 0;
    int UltimoTexto;

    [System.Serializable]
    public class Texto
    {
        public string Texto1;

    }

    public Texto[] textos;

    /// <summary>
    /// Asignamos la data correspondiente de cada texto
    /// </summary>
    void Start()
    {
        Player = GameObject.Find("Padre1");
        UltimoTexto = textos.Length;
    }

    /// <summary>
    /// Si tocamos el texto dejamos de interactuar con el personaje 
    /// </summary>
    /// <param name="col">Recibe la información del primer objeto tocado</param>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Padre")
        {
            CharacterFather.actuar = false;
        }
    }

    /// <summary>
    /// En caso de que el player siga dentro del área de text creada.
    /// Continuamos movimiento, desactivamos textos
    /// En caso de que existan más textos los continuamos en función del
    /// orden en el que se encontraban asignados por Unity.
    /// </summary>
    /// <param name="col">Recibe información del objeto tocado</param>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "Padre")
        {

            if (siguienteTexto == UltimoTexto)
            {
                Player.GetComponent<CharacterFather>().MovAct = true;

                Player.GetComponent<Interface>().ActText = false;

                CharacterFather.actuar = false;

                Destroy(gameObject);
            }
            //SI es diferente,muestra el siguiente texto
            if (siguienteTexto != UltimoTexto)
            {

                Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

                Player.GetComponent<CharacterFather>().MovAct = false;
                Player.GetComponent<Interface>().ActText = true;

                TextoActual = textos[siguienteTexto].Texto1;
                Player.GetComponent<Interface>().Comment.text = TextoActual;

                if (CharacterFather.actuar == true)
                {
                    NextText();
                }
            }
        }
    }

    /// <summary>
    /// Pasa al siguiente texto del listado
    /// </summary>
    void NextText()
    {
        //Pasa al siguiente texto
        siguienteTexto++;
        CharacterFather.actuar = false;
    }
}
