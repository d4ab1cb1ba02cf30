/*
 * Attaches the player to an edge. When this trigger touches an object tagged "ColIz" or "ColDer"
 * while MovAct is true, it sets Grabbed, stops movement, makes the body kinematic and stores the
 * edge position in positionGrab. The tag decides the facing set through Flip, the ColIz side flag
 * and how far below the edge the body is snapped. VolverA0 is called in both cases.
 */
using UnityEngine;

public class Grab : MonoBehaviour
{
    public GameObject Player;


    private void OnTriggerEnter2D(Collider2D col)
    {
        // Si padre se esta moviendo 
        if (Player.GetComponent<CharacterFather>().MovAct == true)
        {
            // Si las 2 col sin planas es colizionan con ColIz o ColDer 
            if (col.gameObject.tag == "ColIz" || col.gameObject.tag == "ColDer")
            {
                Player.GetComponent<CharacterFather>().Grabbed = true;
                Player.GetComponent<CharacterFather>().MovAct = false;
                // A kinematic body ignores gravity, so it holds the snapped position. MovePosition
                // applies that position on the next physics step.
                Player.GetComponent<Rigidbody2D>().isKinematic = true;

                Player.GetComponent<CharacterFather>().positionGrab = col.gameObject.transform.position;

                //~~~~~~~~~~~~~~~  Si ColIz es la q apunta ~~~~~~~~~~~~~~
                if (col.gameObject.tag == "ColIz")
                {
                    Player.GetComponent<CharacterFather>().ColIz = true;

                    if (Player.GetComponent<CharacterFather>().FaceRight == false)
                    {
                        Player.GetComponent<CharacterFather>().Flip();
                    }

                    Player.GetComponent<ObjectLiveManager>().VolverA0();


                    // Snaps 0.5 units below a left edge, against 0.4 below a right edge; for an
                    // edge at (3, 2) the target here is (3, 1.5).
                    Player.GetComponent<Rigidbody2D>().MovePosition(new Vector2(col.gameObject.transform.position.x, col.gameObject.transform.position.y - 0.5f));



                }

                //~~~~~~~~~~~~~~~  Si ColDer es la q apunta ~~~~~~~~~~~~~~
                if (col.gameObject.tag == "ColDer")
                {
                    Player.gameObject.GetComponent<CharacterFather>().ColIz = false;

                    if (Player.gameObject.GetComponent<CharacterFather>().FaceRight == true)
                    {
                        Player.gameObject.GetComponent<CharacterFather>().Flip();
                    }

                    Player.GetComponent<ObjectLiveManager>().VolverA0();

                    Player.GetComponent<Rigidbody2D>().MovePosition(new Vector2(col.gameObject.transform.position.x, col.gameObject.transform.position.y - 0.4f));


                }
            }

        }
    }
}
