/*
 * Keeps the screen awake and sets the main camera aspect to 0.5625, which is 9 to 16 portrait.
 */
using UnityEngine;

public class multiRez : MonoBehaviour
{

	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
    // Use this for initialization
    void Start()
    {
        Camera.main.aspect = 0.5625f;
    }
}
