/*
 * Shows and toggles the AppController.SixGivesAnotherTurn rule: the On sprite is visible while the
 * rule is on and the renderer is disabled while it is off. Each click, ignored while a dialogue is
 * flagged, flips the flag and the renderer together.
 */
using UnityEngine;

public class SixGivesTurn : MonoBehaviour
{

    public Sprite On;
    public Sprite Off;
    void Start()
    {



		if (AppController.SixGivesAnotherTurn == true) {
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = On;
		} else {
			this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		}

    }

    void Update()
    {

        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController._isDialogue == false)
        {
            if(AppController.SixGivesAnotherTurn == true)
            {
                   this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                AppController.SixGivesAnotherTurn = false;
          }
            else
            {
                this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                this.gameObject.GetComponent<SpriteRenderer>().sprite = On;
                AppController.SixGivesAnotherTurn = true;
            }
        }


    }
}
