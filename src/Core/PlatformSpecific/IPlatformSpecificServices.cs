namespace GALDETRO.Core.PlatformSpecific {

    /// <summary>
    /// The platform specific service entry.
    /// It contains various services that are accessed on a particular platform.
    /// For example: Sharing service for iOS has sharing implementation that only works 
    /// on iOS platform, while the sharing service on Android implemented by another class
    /// that is only works on Android platform. 
    /// All of those wrapped in this service. 
    /// Additionally, Unity Ads also wrapped in this service.
    /// </summary>
    public interface IPlatformSpecificServices {

        /// <summary>
        /// Leaderboard service for the current platform.
        /// </summary>
        ILeaderboard LeaderBoard { get; }

        /// <summary>
        /// In-app purchase service for the current platform.
        /// </summary>
        IInappPurchase InappPurchase { get; }

        /// <summary>
        /// Analytics service for the current platform.
        /// </summary>
        IAnalytics Analytics { get; }

        /// <summary>
        /// Ad service, which also wraps Unity Ads.
        /// </summary>
        IAd Ad { get; }

        /// <summary>
        /// Sharing service; each platform has its own implementation.
        /// </summary>
        ISharing Sharing { get; }

        /// <summary>
        /// Native notification service for the current platform.
        /// </summary>
        INativeNotification NativeNotification { get; }

    }

}
