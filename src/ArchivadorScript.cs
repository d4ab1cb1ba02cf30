/*
 * Shows the ActSpr hint while something is in the trigger and, on the first action press by a
 * "Padre"-tagged collider after entering, spawns one TextoA at a fixed world position; EnterColl
 * allows one spawn per entry, and clearing actuar on entry drops any earlier press.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchivadorScript : MonoBehaviour
{

    public GameObject ActSpr;

    public GameObject TextoA;
    
    bool EnterColl;

    void Awake()
    {
        EnterColl = false;
    }

    void OnTriggerEnter2D()
    {
        CharacterFather.actuar = false; 
        ActSpr.GetComponent<SpriteRenderer>().enabled = true;
        EnterColl = true;


    }

    void OnTriggerStay2D( Collider2D col )
    {

        if (CharacterFather.actuar)
        {
            if (col.tag == "Padre")
            {
                if (EnterColl == true)
                {                 
                    
                   Instantiate(TextoA, new Vector3(-17.54f, 0.34f, 0), transform.rotation);
                   EnterColl = false;
                   CharacterFather.actuar = false;
                }     

            }
        }
    }

    void OnTriggerExit2D()
    {
        ActSpr.GetComponent<SpriteRenderer>().enabled = false;
        EnterColl = false;
    }
}
