/*
 * Handles a tappable button that loads the scene at build index level. On a main-menu instance, it
 * caches Chartboost interstitials at start and loads the scene as soon as it is tapped. Elsewhere,
 * it may show an ad before loading level 1. When isTrue is set, it checks the seat objects and
 * writes AppController's player counts before loading. Taps are ignored while
 * AppController._isDialogue is set.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public int level;

    public GameObject[] User;
    public GameObject[] noneObj;

    private bool hasUser;
    private bool hasNone;

    public bool isTrue;

    public GameObject atleastOneHuman;

    public bool isMainMenu;

    // Use this for initialization
    void Start()
    {
        if (isMainMenu)
        {
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                Debug.Log("Cb Pangay Inside Cache Calls");
                // Caches four locations up front so that later hasInterstitial checks can find an
                // ad ready. This is skipped when RemoveAds is non-zero, and GetInt returns 0 for a
                // key that was never saved.
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Static);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Rev);
            }
        }

        // Resets the count to 4 on every start; the seat check below overwrites it.
        AppController.numberOfPlayers = 4;
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (!AppController._isDialogue)
            {
                if (isMainMenu)
                {
                    Application.LoadLevel(level);
                    return;
                }
                if (!isTrue)
                {
                    if (!isMainMenu)
                    {
                        // Only a non-menu button that leads to scene 1 tries to show an ad before
                        // leaving.
                        if (level == 1)
                        {
                            if (PlayerPrefs.GetInt("RemoveAds") == 0)
                            {
                                if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu))
                                {
                                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
                                }
                                else
                                {
                                    // With no cached Chartboost ad, requests one for next time and
                                    // shows an AdMob interstitial instead, reached through the
                                    // object named AdMob.
                                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
                                    GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                                    Debug.Log("CB Pangay MainMenu failover");
                                }
                            }
                        }
                    }

                    Application.LoadLevel(level);
                }
                else
                {
                    hasUser = false;
                    hasNone = false;

                    int seatedPlayers = 0;


                    for (int i = 0; i < User.Length; i++)
                    {
                        if (User[i].activeSelf == true)
                        {
                            hasUser = true;
                        }
                    }

                    // Each inactive noneObj counts as one player. With four entries and one
                    // active, seatedPlayers is 3.
                    for (int i = 0; i < noneObj.Length; i++)
                    {
                        if (noneObj[i].activeSelf == false)
                        {
                            seatedPlayers++;
                        }
                    }

                    // Needing more than one means at least two players must be seated.
                    if (seatedPlayers > 1)
                    {
                        hasNone = true;
                    }

                    AppController.playersLeft = 0;
                    AppController.numberOfPlayers = seatedPlayers;

                    if (hasUser && hasNone)
                    {
                        Application.LoadLevel(level);
                    }
                    else
                    {
                        atleastOneHuman.SetActive(true);
                        GameObject.Find("PanelNoHuman").GetComponent<Animator>().SetTrigger("new");
                        // Cancels pending calls first, so repeated taps restart the 2.3 second
                        // timer and the panel is not hidden early.
                        CancelInvoke();
                        Invoke("oneHumanPanel", 2.3f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks that string.
    /// </summary>
    public void oneHumanPanel()
    {
        atleastOneHuman.SetActive(false);
    }
}
