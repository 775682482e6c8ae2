namespace GALDETRO.Core.Gameplay.View {
    /// <summary>
    /// The view of the roadline on the game field, which can switch between appearances by id.
    /// </summary>
    public interface IRoadlineView {

        /// <summary>
        /// Sends command to an appearance object to be updated.
        /// This command mainly available to piece by piece world.
        /// </summary>
        void UpdateRoadline();
        
        /// <summary>
        /// Loads the appearance with the given id for this roadline.
        /// </summary>
        void LoadAppearance(int appearanceId);

    }
}
