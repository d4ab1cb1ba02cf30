/*
 * Each frame, enables its own box collider only while the player's ObjectLiveManager holds
 * _ObjectType 3. A "Padre" entry then deactivates ColliderBalcon and enables the box collider on
 * Escombros.
 */
using UnityEngine;

public class EscombrosColl : MonoBehaviour
{

    public GameObject ColliderBalcon;
    public GameObject Escombros;
    public GameObject Player;

    // Update is called once per frame
    void Update()
    {
        if (Player.GetComponent<ObjectLiveManager>()._ObjectType == 3)
        {
            GetComponent<BoxCollider2D>().enabled = true;
        }
        else
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Padre")
        {
            ColliderBalcon.SetActive(false);
            Escombros.GetComponent<BoxCollider2D>().enabled = true;
        }
    }



}
