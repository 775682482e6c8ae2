/*
 * Lets an inspector event show an interstitial ad through the platform-specific ad service.
 */
using UnityEngine;
using GALDETRO.Core.PlatformSpecific;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class ShowInterstitialAd : MonoBehaviour
    {
        public void Show()
        {
            PlatformSpecificServicesProvider.Services.Ad.ShowInterstitial();
        }
    }
}
