/*
 * Toggles the AppController.MustKillAnOpponent option from a clickable sprite. Start shows the On
 * image when the flag is set and hides the renderer otherwise. Each click flips the flag and the
 * renderer's visibility together, so the sprite keeps matching the shared setting.
 */
using UnityEngine;

public class KillOpponent : MonoBehaviour {


    public Sprite On;
    public Sprite Off;
	// Use this for initialization
	void Start () {
        if (AppController.MustKillAnOpponent == true)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = On;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            // Clicks are ignored while AppController._isDialogue is true, so an open dialogue
            // blocks the toggle.
            if (AppController._isDialogue == false)
            {
                if (AppController.MustKillAnOpponent == true)
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    AppController.MustKillAnOpponent = false;
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = On;
                    AppController.MustKillAnOpponent = true;
                }
            }
        }
    }
}
