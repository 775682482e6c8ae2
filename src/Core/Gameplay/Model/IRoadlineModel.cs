/*
 * Roadline state: visibility, a vertical position and a safe distance that can be set. It offers a
 * safety test for an x position and a distance lookup for each safety level, with an event when
 * the safety level changes. The levels are declared in the order Safe, Dangerous, Deadly, which
 * gives them the values 0, 1 and 2.
 */
namespace GALDETRO.Core.Gameplay.Model
{
    public enum SafetyLevel { Safe, Dangerous, Deadly }

    public delegate void RoadlineSafetyLevelChangedHandler(SafetyLevel safetyLevel);


    public interface IRoadlineModel
    {
        event RoadlineSafetyLevelChangedHandler SafetyLevelChanged;

        bool Visible { get; set; }

        /// <summary>
        /// The initial level is read-only here, so changes after the start are seen only through
        /// SafetyLevelChanged.
        /// </summary>
        SafetyLevel InitialSafetyLevel { get;}

        float YPosition { get; }
        
        float SafeDistance { get; set; }

        bool IsSafe(float x);

        float GetSafetyDistance(SafetyLevel safetyLevel);
    }
}
