/*
 * Opens the address held in moreGamesLink when the object is clicked and AppController.isDialogue
 * is false; Clicked can also be called directly.
 */
using UnityEngine;

public class MoreGamesLink : MonoBehaviour
{
    public string moreGamesLink;
	void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController.isDialogue == false)
        {
            Clicked();
        }
    }
    public void Clicked()
    {
		Application.OpenURL (moreGamesLink);
    }
}
