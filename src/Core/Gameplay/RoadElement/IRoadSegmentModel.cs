using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement {

    /// <summary>
    /// Handle all data of a road segment such as position, temporary outcome, etc.
    /// </summary>
    public interface IRoadSegmentModel {
        /// <summary>
        /// Get or set road segment data that support model.
        /// </summary>
        IRoadSegmentData RoadSegmentData { get; set; }

        /// <summary>
        /// Get or set the position of road segment in normalized coordinate.
        /// </summary>
        Vector2 Position { get; set; }

        /// <summary>
        /// Get temporary outcome of specified <paramref name="outcomeKey"/>.
        /// </summary>
        int GetLocalTemporaryOutcome (string outcomeKey);

        /// <summary>
        /// Add <paramref name="value"/> to temporary outcome of specified <paramref name="outcomeKey"/>.
        /// </summary>
        void AddToLocalTemporaryOutcome (string outcomeKey, int value);

        /// <summary>
        /// Subtract <paramref name="value"/> from temporary outcome of specified <paramref name="outcomeKey"/>.
        /// </summary>
        void SubtractFromLocalTemporaryOutcome (string outcomeKey, int value);

        /// <summary>
        /// Reset temporary outcome to 0.
        /// </summary>
        void ResetTemporaryOutcome ();

    }

}
