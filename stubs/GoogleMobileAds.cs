// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api), written from this project's calls,
// not from the maker's code. No ad network is reached: a load answers on the next frame (an empty ad unit
// id fails, as the service refuses it), and a shown ad closes on a later frame and pays its reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class LoadAdError
    {
        readonly string message;
        internal LoadAdError(string message) { this.message = message; }
        public override string ToString() => message;
    }

    public class Reward { }

    public class RewardedAd
    {
        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            Console.WriteLine("[ads] loading rewarded ad " + adUnitId);
            Engine.NextFrame(() =>
            {
                if (string.IsNullOrEmpty(adUnitId)) adLoadCallback(null, new LoadAdError("invalid ad unit id"));
                else adLoadCallback(new RewardedAd(), null);
            });
        }

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            Console.WriteLine("[ads] showing rewarded ad");
            Engine.NextFrame(() =>
            {
                Console.WriteLine("[ads] rewarded ad closed, reward paid");
                userRewardEarnedCallback(new Reward());
            });
        }
    }
}
