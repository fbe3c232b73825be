/*
 * Sets AppController._isDialogue while this object is active and clears it when the object is
 * disabled.
 */
using UnityEngine;

public class DialogBoxes : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

	void OnEnable()
	{
		AppController._isDialogue = true;
	}

	void OnDisable()
	{
		AppController._isDialogue = false;

	}

}
