/*
 * When an object tagged "Padre" enters this trigger, it deactivates one zone object and raises the
 * ladder-destruction sound flag. It then makes each listed object dynamic with an enabled box
 * collider and destroys its own GameObject.
 */
using UnityEngine;

public class DestroyLadder : MonoBehaviour
{
    public GameObject ZonaDestructibleCollidersOff;
    public GameObject ZonaDestructibleRigidbodyOn;
    /// <summary>
    /// Sized to seven by the initializer, but the Inspector can resize it. The loop expects every
    /// slot to hold an object with both a Rigidbody2D and a BoxCollider2D.
    /// </summary>
    public GameObject[] gameObjects = new GameObject[7];

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            ZonaDestructibleCollidersOff.SetActive(false);
            SoundMusic.boolsoundEscaleraDestruir = true;

            foreach (GameObject obj in gameObjects)
            {
                obj.GetComponent<Rigidbody2D>().isKinematic = false;
                obj.GetComponent<BoxCollider2D>().enabled = true;
            }
      
            Destroy(gameObject);

        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            Destroy(gameObject);
        }
    }
}
