/*
 * Serves Android ads through two libraries: interstitials come from the GoogleMobileAds
 * InterstitialAd, and offer videos come from UnityEngine.Advertisements. Awake builds the first
 * interstitial and starts loading it. A load failure or a closed ad builds a fresh one, which
 * keeps an interstitial loading or ready for the next ShowInterstitial call.
 */
using System;

using GoogleMobileAds.Api;

using GALDETRO.Core.PlatformSpecific.Android;

using UnityEngine;
using UnityEngine.Advertisements;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class AdAndroid : MonoBehaviour, IAd
    {
        [SerializeField]
        private string admodInterstialId = string.Empty;

        /// <summary>
        /// Replaced by a new instance on every request. It is null until Awake runs, so
        /// ShowInterstitial must not be called before Awake.
        /// </summary>
        private InterstitialAd admobInterstitial;

        public bool IsOfferVideoAvailable
        {
            get
            {
                return Advertisement.IsReady();
            }
        }

        public void ShowInterstitial()
        {
            // If the ad has not finished loading, nothing is shown and no new load starts; the
            // pending load stays in place.
            if (admobInterstitial.IsLoaded())
            {
                admobInterstitial.OnAdClosed += AdmobInterstitial_OnAdClosed;
                admobInterstitial.Show();
            }
        }

        public void ShowOfferVideo(OfferVideoCallback offerVideoCallback)
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = (showResult) =>
            {
                // Only a fully watched video counts as success; skipped or failed results report
                // false.
                offerVideoCallback(showResult == ShowResult.Finished);
            };

            Advertisement.Show(null, options);
        }

        public void Awake()
        {
            RequestAdmobInterstitial();
        }

        private void AdmobInterstitial_OnAdClosed(object sender, EventArgs e)
        {
            RequestAdmobInterstitial();
        }

        private void RequestAdmobInterstitial()
        {
            admobInterstitial = new InterstitialAd(admodInterstialId);

            AdRequest request = new AdRequest.Builder().Build();

            admobInterstitial.OnAdFailedToLoad += AdmobInterstitial_OnAdFailedToLoad;

            admobInterstitial.LoadAd(request);
        }

        private void AdmobInterstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
        {
            RequestAdmobInterstitial();
        }
    }
}
