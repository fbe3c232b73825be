/*
 * Sets up a menu sprite from earlier choices and switches between two board options. Start swaps
 * in the Ludo2 image when AppController.IsLudo2 is set and IsTrueOnSelection is not. It also greys
 * the sprite when the color named by its flags has no player.
 */
using UnityEngine;

public class LudoSelection : MonoBehaviour
{
    public Sprite Ludo2;
    public bool IsTrueOnSelection;
    public bool isGreen;
    public bool isRed;
    public bool isYellow;
    public bool isBlue;

    // Use this for initialization
    void Start()
    {
        if (AppController.IsLudo2 == true && IsTrueOnSelection == false)
        {
            GetComponent<SpriteRenderer>().sprite = Ludo2;
        }

        if (isGreen == true && UserSelection.GreenPlayerState == UserSelection.PlayerState.None)
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
        }

        if (isRed == true && UserSelection.RedPlayerState == UserSelection.PlayerState.None)
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
        }

        if (isBlue == true && UserSelection.BluePlayerState == UserSelection.PlayerState.None)
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
        }

        if (isYellow == true && UserSelection.YellowPlayerState == UserSelection.PlayerState.None)
        {
            GetComponent<SpriteRenderer>().color = Color.grey;
        }
    }


    /// <summary>
    /// Shows this object's first child and hides the first child of the parent's child 0, while
    /// NoSelection hides the one under child 1. The two options therefore must sit as sibling 0 and
    /// sibling 1 under one parent, so each hides the other's marker.
    /// </summary>
    public void Selection()
    {
        AppController.IsLudo2 = true;
        transform.GetChild(0).gameObject.SetActive(true);
        transform.parent.GetChild(0).GetChild(0).gameObject.SetActive(false);
    }

    public void NoSelection()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.parent.GetChild(1).GetChild(0).gameObject.SetActive(false);
        AppController.IsLudo2 = false;
    }

}
