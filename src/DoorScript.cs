/*
 * Lets the object tagged "Padre" break a lock by acting inside this trigger while its
 * ObjectLiveManager holds _ObjectType 3. Entering clears the static CharacterFather.actuar flag,
 * so a press already pending before entry does not count. While the player is inside, the prompt
 * sprite is shown and the act flag is polled each physics step. Success swaps the closed door for
 * the open one, consumes the item and destroys this trigger; otherwise one TextoE instance is
 * spawned per visit.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{

    public GameObject ActSpr;
    public GameObject TextoE;
    public GameObject CadenaSprite;

    public GameObject PuertaCerrada;
    public GameObject PuertaAbierta;

    /// <summary>
    /// True from entry until the hint is spawned or the player leaves, which limits the hint to one
    /// spawn per visit.
    /// </summary>
    private bool EnterColl;

    private void Awake()
    {
        EnterColl = false;
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            CharacterFather.actuar = false;
            EnterColl = true;

        }

    }

    void OnTriggerStay2D(Collider2D col)
    {

        if (col.gameObject.tag == "Padre")
        {
            ActSpr.GetComponent<SpriteRenderer>().enabled = true;

            if (CharacterFather.actuar == true)
            {

                // Only type 3 opens the door. The item type is then reset to 0 and HammerImage is
                // hidden.
                if (col.GetComponent<ObjectLiveManager>()._ObjectType == 3)
                {

                    PuertaAbierta.SetActive(true);
                    PuertaCerrada.SetActive(false);
                    CadenaSprite.SetActive(false);
                    col.gameObject.GetComponent<ObjectLiveManager>()._ObjectType = 0;
                    col.gameObject.GetComponent<ObjectLiveManager>().HammerImage.SetActive(false);
                    col.GetComponent<Animator>().SetBool("Cogiendo", true);
                    SoundMusic.boolsoundRomperCandado = true;

                    CharacterFather.actuar = false;

                    Destroy(gameObject);

                }
                else if (EnterColl)
                {
                    // Spawns at a fixed world position, not at a position relative to this door.
                    Instantiate(TextoE, new Vector3(-39.83f, 0.4f, 0), transform.rotation);
                    EnterColl = false;
                    CharacterFather.actuar = false;
                }


            }

        }

    }

    void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.tag == "Padre")
        {
            ActSpr.GetComponent<SpriteRenderer>().enabled = false;
            EnterColl = false;
        }

    }

}
