namespace GALDETRO.Core.PlatformSpecific {

    /// <summary>
    /// Interface for Sharing.
    /// </summary>
    public interface ISharing {

        /// <summary>
        /// Shares the given content through the platform's sharing service.
        /// </summary>
        void Share(ShareContent shareContent);

    }

    /// <summary>
    /// List of share target platform.
    /// </summary>
    public enum ShareTarget {
        /// <summary>
        /// Zero is the default value of the enum, so a target that was never set reads as Unkown.
        /// </summary>
        Unkown = 0,
        Facebook,
        Twitter,
        GooglePlus
    }

}
