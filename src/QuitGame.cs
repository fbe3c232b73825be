/*
 * On a click, hides the parent object and then asks the application to quit.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour
{

    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {


			this.gameObject.transform.parent.gameObject.SetActive (false);
            Application.Quit();
           
        }

    }
}
