// Stand-in for the rewarded-ad SDK (the ad service is not rebuilt): shows nothing and reports the ad watched.
namespace Ads
{
    public static class RewardedAd
    {
        public static void Show(int adId, System.Action<bool> onClosed)
        {
            System.Console.WriteLine("[ad] rewarded ad " + adId);
            if (onClosed != null) onClosed(true);
        }
    }
}
