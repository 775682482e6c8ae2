namespace GALDETRO.Core.PlatformSpecific {

    /// <summary>
    /// Delegate for offer video callback.
    /// </summary>
    /// <param name="completed">Returns whether the video was completed or skipped.</param>
    public delegate void OfferVideoCallback(bool completed);

    /// <summary>
    /// Construct for displaying ads.
    /// </summary>
    public interface IAd {
        /// <summary>
        /// Check this before calling ShowOfferVideo.
        /// </summary>
        bool IsOfferVideoAvailable { get; }

        /// <summary>
        /// Shows an interstitial ad. It takes no callback, so the caller is never told when it
        /// closes.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// The callback's flag tells a completed video from a skipped one, so grant a reward only
        /// when it is true.
        /// </summary>
        void ShowOfferVideo(OfferVideoCallback offerVideoCallback);
    }

}
