/*
 * Handles the back key for a scene and sets the camera and sleep settings on Awake. In the main
 * menu, each back press toggles isRatus and either opens a prompt or closes it along with any win
 * banners; in other scenes it loads scene GoToLevel. The PlayerPrefs key Rated chooses the prompt:
 * a value of 0 or an unset key gives the rating dialog, and any other value gives the quit dialog.
 */
using UnityEngine;

public class EscapeScript : MonoBehaviour
{

    public bool isMainMenu;

    public static bool isRatus = false;

    public GameObject rateUsDialog;
    public GameObject quitdialog;

    public GameObject redWins;
    public GameObject greenWins;
    public GameObject blueWins;
	public GameObject yellowWins;

	public int GoToLevel = 1;
	public bool BackAllowd = true;
    void Awake()
    {
        // 0.5625 is width over height, which is 9 to 16, a portrait frame.
        Camera.main.aspect = 0.5625f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }


	void Update(){
		// Ignored while AppController.isDialogue is set or BackAllowd is false.
		if (AppController.isDialogue==false && Input.GetKeyUp(KeyCode.Escape) && BackAllowd==true) {
			if (isMainMenu) {
                // Flipped on every main-menu back press, whether that press opens or closes a
                // prompt.
                isRatus = !isRatus;

                if (PlayerPrefs.GetInt("Rated") == 0)
                {
                    // If any prompt or win banner is showing, one press closes all of them;
                    // otherwise the press opens the rating dialog.
                    if (rateUsDialog.activeSelf == true || redWins.activeSelf == true || greenWins.activeSelf == true || blueWins.activeSelf == true || yellowWins.activeSelf == true)
                    {
                        redWins.SetActive(false);
                        greenWins.SetActive(false);
                        blueWins.SetActive(false);
                        yellowWins.SetActive(false);
                        rateUsDialog.SetActive(false); 


                    }
                    else
                    {
                        rateUsDialog.SetActive(true);
                    }
                }
                else
                {
                    if (quitdialog.activeSelf == true || redWins.activeSelf == true || greenWins.activeSelf == true || blueWins.activeSelf == true || yellowWins.activeSelf == true)
                    {

                        redWins.SetActive(false);
                        greenWins.SetActive(false);
                        blueWins.SetActive(false);
                        yellowWins.SetActive(false);
                        quitdialog.SetActive(false);

                    }
                    else
                    {
                        quitdialog.SetActive(true);
                    }
                }
			} else {
				Application.LoadLevel (GoToLevel);
			}
		}
	}
}
