// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): only the members the game calls; no network.
// An interstitial loads on the frame after LoadAd; showing a loaded ad closes it at once with a finished view.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        private static readonly List<InterstitialAd> pending = new List<InterstitialAd>();
        private static GameObject loaderObject;

        private bool loaded;
        private int requestFrame;

        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdClosed;

#pragma warning disable CS0067 // never raised: a stand-in ad never fails to load
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067

        public bool IsLoaded()
        {
            return loaded;
        }

        public void LoadAd(AdRequest request)
        {
            requestFrame = Time.frameCount;
            if (!pending.Contains(this))
            {
                pending.Add(this);
            }
            if (loaderObject == null)
            {
                loaderObject = new GameObject("GoogleMobileAds (stand-in loader)");
                UnityEngine.Object.DontDestroyOnLoad(loaderObject);
                loaderObject.AddComponent<InterstitialAdLoader>();
            }
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        // Called each frame by the loader: a load requested on an earlier frame completes.
        internal static void CompletePendingLoads()
        {
            foreach (var ad in pending.ToArray())
            {
                if (ad.requestFrame != Time.frameCount)
                {
                    ad.loaded = true;
                    pending.Remove(ad);
                }
            }
        }
    }

    internal sealed class InterstitialAdLoader : MonoBehaviour
    {
        private void Update()
        {
            InterstitialAd.CompletePendingLoads();
        }
    }
}
