using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.View {

    /// <summary>
    /// The interface for an appearance of a roadline.
    /// </summary>
    public interface IRoadlineAppearance : ISimpleRenderer {

        /// <summary>
        /// Sends command to an appearance object to be updated.
        /// This command mainly available to piece by piece world.
        /// </summary>
        void UpdateRoadline();

    }

}
