/*
 * Loads a rewarded ad each time Start_Ads_movie is called and shows it as soon as the load
 * succeeds. The reward callback finds the GameManager object by name and calls its DoHint_Method.
 * A failed load only logs and shows nothing.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace zentefen
{
    /// <summary>
    /// Plays the rewarded ad for the first hint; its reward gives the hint.
    /// </summary>
    public class AdmobScript : MonoBehaviour
    {
        [SerializeField] private string adUnitId;
        private RewardedAd rewardedAd;

        public void Start_Ads_movie()
        {
            RewardedAd.Load(this.adUnitId, new AdRequest(), (RewardedAd ad, LoadAdError error) =>
            {
                if (error != null || ad == null)
                {
                    Debug.Log("Rewarded ad failed to load: " + error);
                    return;
                }
                this.rewardedAd = ad;
                this.rewardedAd.Show((Reward reward) =>
                {
                    GameObject.Find("GameManager").GetComponent<GameManager>().DoHint_Method();
                });
            });
        }
    }
}
