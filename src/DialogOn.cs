/*
 * Holds AppController._isDialogue true while this object is active and clears it on disable. It
 * also closes its own object when the back key is released.
 */
using UnityEngine;

public class DialogOn : MonoBehaviour
{


    void OnEnable()
    {
        AppController._isDialogue = true;
    }
    void OnDisable()
    {
        AppController._isDialogue = false;

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                AppController._isDialogue = false;
                this.gameObject.SetActive(false);

            }
        }
    }
}
