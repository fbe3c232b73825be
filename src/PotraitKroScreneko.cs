/*
 * On each enable, sets portrait or landscape-left orientation by isPotrait and keeps the screen
 * awake.
 */
using UnityEngine;

public class PotraitKroScreneko : MonoBehaviour {
	public bool isPotrait;


	void OnEnable () 
	{
		if (isPotrait==true) 
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}
		else 
		{
			Screen.orientation=ScreenOrientation.LandscapeLeft;
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
