/*
 * Toggles AppController.ShowSafeCell from a clickable sprite. Start shows the On image when the
 * flag is set and hides the renderer otherwise. A click outside a dialogue flips flag and
 * visibility together. ViewController reads the flag in its Start to hide the board's safe-cell
 * sprites.
 */
using UnityEngine;

public class SafeCells : MonoBehaviour
{


    public Sprite On;
    public Sprite Off;


    // Use this for initialization
    void Start()
    {
        if (AppController.ShowSafeCell == true)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = On;
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (AppController._isDialogue == false)
            {
                if (AppController.ShowSafeCell == true)
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    AppController.ShowSafeCell = false;
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = On;
                    AppController.ShowSafeCell = true;
                }
            }
        }
    }
}
