// Stand-in for the AdMob interstitial script the scenes carry on the object named AdMob: showing prints the ad.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => Engine.Print("ad: AdMob interstitial");
}
