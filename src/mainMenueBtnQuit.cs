/*
 * Quits the application when this object's collider is clicked, with no dialogue check.
 */
using UnityEngine;

public class mainMenueBtnQuit : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            Debug.Log("fff");
            Application.Quit();
        }
    }
}
