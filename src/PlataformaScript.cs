using System.Collections;
using UnityEngine;

/// <summary>
/// 
/// En este script se establecen los condicionales para la plataforma
/// que se mueve.
/// Para ello se necesita la ejecución de varias acciones que se terminan 
/// de lanzar en plataforma movil que contiene condicionales de procimidad, 
/// acciones predefinidas de funcionamiento, etc
/// 
/// </summary>
public class PlataformaScript : MonoBehaviour
{
    public GameObject ActSpr;
    public GameObject TextoE;
    public GameObject Player;
    public bool ActivarPlat;
    public bool MoverPlataformaOn;
    public bool PlataformaRota;
    private bool EnterColl;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Objetivo6;
    public float distance;
    public float distance2;

    /// <summary>
    /// Definimos los booleanos de activar plataforma de mover
    /// </summary>
    private void Awake()
    {
        ActivarPlat = false;
        MoverPlataformaOn = false;
        PlataformaRota = false;
        EnterColl = false;
    }

    /// <summary>
    /// Autualizamos el estado de la plataforma
    /// </summary>
    void Update()
    {
        if (MoverPlataformaOn)
        {
            transform.Translate(Vector2.up * 1.5f * Time.deltaTime);
        }
        //Run
        distance = Vector2.Distance(Objetivo6.transform.position, Enemy1.transform.position);
        if (MoverPlataformaOn)
        {
            //If para limitar la acción   
            if (Enemy2.transform.position.y > 4)
            {
                //Reseteamos las variables del script Ememigos(para frenar la persecución)
                Enemy1.GetComponent<EnemigosAbajo>().BlockFollow = true;
                Enemy2.GetComponent<EnemigosAbajo>().BlockFollow = true;
                //Desactivamos el script run
                Enemy1.GetComponent<PathfindingRun>().enabled = false;
                Enemy2.GetComponent<PathfindingRun>().enabled = false;

                Enemy1.GetComponent<PathFinding>().enabled = false;
                Enemy2.GetComponent<PathFinding>().enabled = false;
                //Seguimos el script normal
                Enemy1.GetComponent<PathFinding2>().enabled = true;
                Enemy2.GetComponent<PathFinding2>().enabled = true;
            }
        }
    }


    /// <summary>
    /// Activamos el texto "E" basado en el booleano de cercanía"
    /// </summary>
    /// <param name="col">Recibe el primer objeto tocado.</param>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            EnterColl = true;
            CharacterFather.actuar = false;
        }
    }

    /// <summary>
    /// Areas Trigger que indican los limites de la plataforma fija para parar o para mostrar aviso
    /// </summary>
    /// <param name="col">Recibe la información del primer objeto tocado </param>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "StopPlatform")
        {
            MoverPlataformaOn = false;
        }

        if (col.gameObject.tag == "Padre")
        {
            ActSpr.GetComponent<SpriteRenderer>().enabled = true;
            if (CharacterFather.actuar && !Player.GetComponent<CharacterFather>().FaceRight)
            {
                if (ActivarPlat)
                {
                    if (distance > 4)
                    {
                        if (!MoverPlataformaOn && !PlataformaRota)
                        {
                            Player.GetComponent<Animator>().SetBool("Cogiendo", true);
                            StartCoroutine(MoverPlataforma());
                        }
                    }
                    else
                    {
                        Player.GetComponent<Animator>().SetBool("Cogiendo", true);
                        CharacterFather.actuar = false;
                    }
                }
                else if (EnterColl)
                {
                    Instantiate(TextoE, new Vector3(-41.33f, 4.17f, 0), transform.rotation);
                    EnterColl = false;
                    CharacterFather.actuar = false;
                }
            }
        }
    }

    /// <summary>
    /// Se desactiva el indicador de la E en caso de alejarse
    /// </summary>
    /// <param name="col">Recibe La información del primer objeto tocado </param>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            ActSpr.GetComponent<SpriteRenderer>().enabled = false;
            EnterColl = false;
        }
    }

    /// <summary>
    /// Corutina de mover plataforma
    /// </summary>
    IEnumerator MoverPlataforma()
    {
        CharacterFather.actuar = false;
        SoundMusic.boolsoundMoverPlataforma = true;

        yield return new WaitForSeconds(0.7f);

        if (!PlataformaRota)
        {
            MoverPlataformaOn = true;
            //Interruptor
            PlataformaRota = true;
        }
    }
}
