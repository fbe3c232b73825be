/*
 * Shows and toggles the AppController.TurnOnReachingHome rule: the On sprite is visible while the
 * rule is on and the renderer is disabled while it is off. Each click, ignored while a dialogue is
 * flagged, flips the flag and the renderer together.
 */
using UnityEngine;

public class TurnOnHome : MonoBehaviour
{

    public Sprite On;
    public Sprite Off;
    // Use this for initialization
    void Start()
    {

		if (AppController.TurnOnReachingHome == true) {
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = On;
		} else {
			this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		}
      
          
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController._isDialogue == false)
        {


			if(AppController.TurnOnReachingHome == true)
			{
           		 this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				AppController.TurnOnReachingHome = false;
			}
			else
			{
				   this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
				   this.gameObject.GetComponent<SpriteRenderer>().sprite = On;
				AppController.TurnOnReachingHome = true;
			}
        }


    }
}
