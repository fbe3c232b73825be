/*
 * Loads the scene at build index level on click, but only while a dialogue is open. For level 1
 * with RemoveAds at 0, it first shows a cached Chartboost MainMenu interstitial. Without one, it
 * requests one and shows an AdMob interstitial instead.
 */
using UnityEngine;


public class Restart : MonoBehaviour
{

    public int level;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (AppController._isDialogue == true)
            {
                if (level == 1)
                {
                    // PlayerPrefs.GetInt returns 0 for a missing key, so ads run until RemoveAds
                    // is set nonzero.
                    if (PlayerPrefs.GetInt("RemoveAds") == 0)
                    {
                        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu))
                        {
                            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.MainMenu);
                        }
                        else
                        {
                            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.MainMenu);
                            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                            Debug.Log("CB Pangay MainMenu failover");
                        }
                    }
                }
               

                Application.LoadLevel(level);
            }
    }
}
}
