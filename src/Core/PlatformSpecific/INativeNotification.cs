namespace GALDETRO.Core.PlatformSpecific {

    /// <summary>
    /// Construct for accessing native notification functionalities.
    /// </summary>
    public interface INativeNotification {

        /// <summary>
        /// Schedules a notification with this title and message. The tag is passed on with it.
        /// </summary>
        void Schedule(string title, string message, float time, string tag);

        /// <summary>
        /// Cancels every notification that was scheduled and has not yet fired.
        /// </summary>
        void CancelAllPendingNotifications();

    }

}
