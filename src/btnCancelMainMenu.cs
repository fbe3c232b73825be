/*
 * On a click while EscapeScript.isRatus is true, hides Dialog and clears the flag; clicks at
 * other times do nothing.
 */
using UnityEngine;

public class btnCancelMainMenu : MonoBehaviour
{

    public GameObject Dialog;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && EscapeScript.isRatus == true)
        {
			Dialog.SetActive (false);
            EscapeScript.isRatus = false;
        }
    }
}
