/*
 * Displays the icon chosen for one colour slot by copying the matching AppController icon sprite
 * into this object's renderer. It copies once 0.2 seconds after Start and, unless isGP is set,
 * again every frame, so the icon tracks later changes to those fields. If several colour flags are
 * set, the last matching check wins, in the order green, red, yellow, blue.
 */
using UnityEngine;

public class ShowIconsUserSelection : MonoBehaviour
{

    public bool isGreen, isRed, isBlue, isYellow,isGP;

    // Use this for initialization
    void Start()
    {
		// By the time the 0.2 second delay ends, Start methods that assign the icons, such as
		// UserSelection's, have already run.
		Invoke ("ShowIcon", 0.2f);
       
    }
	void ShowIcon(){
		if (isGreen == true)
		{
			GetComponent<SpriteRenderer>().sprite = AppController.greenUserIcon;
		}
		if (isRed == true)
		{
			GetComponent<SpriteRenderer>().sprite = AppController.redUserIcon;
		}
		if (isYellow == true)
		{
			GetComponent<SpriteRenderer>().sprite = AppController.yellowUserIcon;
		}
		if (isBlue == true)
		{
			GetComponent<SpriteRenderer>().sprite = AppController.blueUserIcon;
		}
	}

    // Update is called once per frame
    void Update()
    {
        if (isGP == false)
        {
            if (isGreen == true)
            {
                GetComponent<SpriteRenderer>().sprite = AppController.greenUserIcon;
            }
            if (isRed == true)
            {
                GetComponent<SpriteRenderer>().sprite = AppController.redUserIcon;
            }
            if (isYellow == true)
            {
                GetComponent<SpriteRenderer>().sprite = AppController.yellowUserIcon;
            }
            if (isBlue == true)
            {
                GetComponent<SpriteRenderer>().sprite = AppController.blueUserIcon;
            }
        }
    }
}
