/*
 * On a click release while AppController.isDialogue is false, this plays the sound call, closes
 * the parent dialog and clears EscapeScript.isRatus.
 */
using UnityEngine;

public class QuitDialogCancel : MonoBehaviour
{



	public GameObject parent;

	void Update()
	{
		if (Utility.isClickedUp_2D (GetComponent<Collider2D> ()) && AppController.isDialogue==false) {
			Utility.SoundPollInitCall ();
            parent.SetActive(false);
            EscapeScript.isRatus = false;
		}

	}

}
