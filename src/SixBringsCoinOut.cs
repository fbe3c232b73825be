/*
 * Shows and toggles the AppController.SixAlsoBringsCoinOut rule: the sprite is visible with the On
 * image while the rule is on and hidden while it is off. Each click on the collider, ignored while
 * a dialogue is flagged, flips both the flag and the renderer.
 */
using UnityEngine;

public class SixBringsCoinOut : MonoBehaviour
{

    public Sprite On;
    public Sprite Off;
    void Start()
    {
        if (AppController.SixAlsoBringsCoinOut)
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = On;
        }
        else
        {
            // Off is shown by disabling the renderer, not by switching to the Off sprite.
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }


    void Update()
    {

        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController._isDialogue == false)
        {
            if (AppController.SixAlsoBringsCoinOut == true)
            {
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                AppController.SixAlsoBringsCoinOut = false;
            }
            else
            {
                this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                this.gameObject.GetComponent<SpriteRenderer>().sprite = On;
                AppController.SixAlsoBringsCoinOut = true;
            }
        }
    }
}
