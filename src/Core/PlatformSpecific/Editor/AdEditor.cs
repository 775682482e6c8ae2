/*
 * Stands in for ads in the editor by showing message popups instead of real ads.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Editor
{
    public class AdEditor : MonoBehaviour, IAd
    {
        /// <summary>
        /// Always reports a video as available, so offer-video flows can be tried in the editor.
        /// </summary>
        public bool IsOfferVideoAvailable
        {
            get
            {
                return true;
            }
        }

        public void ShowInterstitial()
        {
            ApplicationEntry.Instance.Service.MessagePopup.ShowMessage(
                    "AdEditor",
                    "This is demo for Interstitial ad",
                    "OK",
                    true
                );
        }

        public void ShowOfferVideo(OfferVideoCallback offerVideoCallback)
        {
            ApplicationEntry.Instance.Service.MessagePopup.ShowMessage(
                "AdEditor",
                "This is demo for Offer Video",
                "OK",
                true,
                () =>
                    {
                        // Success is reported only after the popup's OK action runs, and the
                        // callback may be null.
                        if (offerVideoCallback != null)
                        {
                            offerVideoCallback(true);
                        }
                    });
        }
    }
}
