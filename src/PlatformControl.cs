using UnityEngine;
using Ads;

/// <summary>
/// Bridge to the platform's rewarded ads: the result of ad id goes to sdkCallBack.
/// Ids: -1 collect, -2 unlock, -3 speed, -4 income, -5 information.
/// </summary>
public class PlatformControl : SingletonMonoBehavior<PlatformControl>
{
    public System.Action<bool> sdkCallBack;

    public void SDKCallBack(int id)
    {
        RewardedAd.Show(id, result =>
        {
            if (sdkCallBack != null)
            {
                sdkCallBack(result);
            }
        });
    }
}
