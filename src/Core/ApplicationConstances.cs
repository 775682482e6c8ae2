namespace GALDETRO.Core
{
    /// <summary>
    /// Values shared by the whole application.
    /// </summary>
    public static class ApplicationConstances
    {
        /// <summary>
        /// The Resources folder that holds the application's data assets.
        /// </summary>
        public const string ApplicationDataResourcePath = "ApplicationData";
    }
}
