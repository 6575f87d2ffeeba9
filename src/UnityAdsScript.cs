using UnityEngine;
using UnityEngine.Advertisements;

namespace zentefen
{
    /// <summary>
    /// Starts the Unity Ads service with this game's id.
    /// </summary>
    public class UnityAdsScript : MonoBehaviour
    {
        [SerializeField] private string gameId;
        [SerializeField] private bool testMode = true;

        private void Start()
        {
            Advertisement.Initialize(this.gameId, this.testMode);
        }
    }
}
