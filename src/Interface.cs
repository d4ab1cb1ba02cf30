/*
 * Each frame, mirrors state onto the UI. The ActEx and ActText flags show or hide their sprites,
 * and the Lives value of the ObjectLiveManager on the same GameObject is written to the Vidas text
 * and shown by three images.
 */
using UnityEngine;
using UnityEngine.UI;

public class Interface : MonoBehaviour
{
    public Image ImagenVida;
    public Image ImagenVida2;
    public Image ImagenVida3;
    private int Vida;
    public Text Vidas;

    public bool ActEx;
    public bool ActText;

    public GameObject ExSpr;
    public GameObject ComentSpr;

    public Text Comment;

    /// <summary>
    /// Both flags start false, so the sprites stay hidden until other code sets them.
    /// </summary>
    private void Awake()
    {
        ActEx = false;
        ActText = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ActEx == true)
        {
            ExSpr.SetActive(true);
        }
        else
        {
            ExSpr.SetActive(false);
        }

        if (ActText == true)
        {
            ComentSpr.SetActive(true);
        }
        else
        {
            ComentSpr.SetActive(false);
        }



        // Lives 3 shows all three images, 2 hides ImagenVida, 1 shows only ImagenVida3 and 0 hides
        // all. Any other value matches no case, so the images keep whatever the previous frame
        // set.
        Vida = GetComponent<ObjectLiveManager>().Lives;

        Vidas.text = "Vidas = " + GetComponent<ObjectLiveManager>().Lives;

        switch (Vida)
        {
            case 0:
                ImagenVida.enabled = false;
                ImagenVida2.enabled = false;
                ImagenVida3.enabled = false;
                break;

            case 1:
                ImagenVida.enabled = false;
                ImagenVida2.enabled = false;
                ImagenVida3.enabled = true;
                break;

            case 2:
                ImagenVida.enabled = false;
                ImagenVida2.enabled = true;
                ImagenVida3.enabled = true;
                break;

            case 3:
                ImagenVida.enabled = true;
                ImagenVida2.enabled = true;
                ImagenVida3.enabled = true;
                break;

        }

    }
}
