// Stand-in for the Kaizen ads plugin: asks for a rewarded video; since the Advertisement
// stand-in shows none, no reward is granted.
using UnityEngine.Advertisements;

namespace Kaizen
{
    public static class Ads
    {
        public static void rewardPlayerNow()
        {
            Advertisement.Show("rewardedVideo");
        }
    }
}
