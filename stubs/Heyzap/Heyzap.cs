// Stand-in for the Heyzap ad SDK, not the SDK: starting does nothing, and each Show writes one line
// naming the ad that a device would show.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int flags)
        {
        }
    }

    public static class HZVideoAd
    {
        public static void Show()
        {
            Engine.Print("ad video");
        }
    }

    public static class HZIncentivizedAd
    {
        public static void Show()
        {
            Engine.Print("ad incentivized");
        }
    }
}
