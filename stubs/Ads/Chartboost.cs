// Stand-in for the Chartboost ad SDK: caching marks a location ready, hasInterstitial answers it, and
// showInterstitial prints the ad and uses it up. No ad network is reached.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Static = new CBLocation("Static");
        public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
        public static readonly CBLocation GameLoopEnd = new CBLocation("Game Loop End");
        public static readonly CBLocation Rev = new CBLocation("Rev");

        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
        static Chartboost() { Engine.OnReset += cached.Clear; }

        public static void cacheInterstitial(CBLocation location) => cached.Add(location);
        public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location)) Engine.Print("ad: Chartboost interstitial at " + location);
        }
    }
}
