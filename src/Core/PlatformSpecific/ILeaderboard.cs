namespace GALDETRO.Core.PlatformSpecific {

    /// <summary>
    /// Construct for accessing leaderboard functionalities.
    /// </summary>
    public interface ILeaderboard {

        /// <summary>
        /// Sends the given score to the platform leaderboard.
        /// </summary>
        void UpdateScore(int score);

        /// <summary>
        /// Opens the platform's own leaderboard screen.
        /// </summary>
        void ShowUI();

    }

}
