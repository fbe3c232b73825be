/*
 * Quits the application on a click unless AppController.isExitDialoge is set.
 */
using UnityEngine;

public class ExitBtn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController.isExitDialoge == false)
        {
			Application.Quit ();
        }
    }
}
