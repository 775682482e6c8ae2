namespace GALDETRO.Core.PlatformSpecific {

    /// <summary>
    /// Construct for sending analytic data.
    /// </summary>
    public interface IAnalytics {

        /// <summary>
        /// Sets the current screen.
        /// </summary>
        /// <param name="screenName">Screen name.</param>
        void SetScreen(string screenName);

        /// <summary>
        /// Sends an event along with category, action, label and value.
        /// </summary>
        /// <param name="category">Category data for the event.</param>
        /// <param name="action">Action data for the event.</param>
        /// <param name="label">Label data for the event.</param>
        /// <param name="value">Value data for the event.</param>
        void SendEvent(string category, string action, string label, float value);

    }

}
