/*
 * Holds a roadline's safety state. Each time SafeDistance is set, the new value is classified
 * against two thresholds into Deadly, Dangerous or Safe. SafetyLevelChanged is raised only when
 * that level differs from the last one. Awake seeds the current level from the initial level, so
 * the first set is compared against it. IsSafe tests a world x against the player's foot point
 * minus the same distance, using a player location fetched lazily from the gameplay singleton.
 * Callers can also read per-level distances, visibility and a fixed y of zero.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    public class RoadlineModel : ClassEncapsulator<IRoadlineModel>, IRoadlineModel
    {

        [Space]
        [SerializeField]
        private SafetyLevel initialSafetyLevel;

        [SerializeField]
        [ReadOnly]
        private SafetyLevel currentSafetyLevel;

        /// <summary>
        /// Written through SafeDistance; both the level classification and IsSafe use the latest
        /// value.
        /// </summary>
        [SerializeField]
        private float safeDistance = 10.0f;

        /// <summary>
        /// Only the deadly and dangerous thresholds drive classification in GetSafetyLevel, checked
        /// in that order; safeStateDistance is only returned by GetSafetyDistance.
        /// </summary>
        [Header("Safety level's definition")]
        [SerializeField]
        private float safeStateDistance = 10.0f;
        [SerializeField]
        private float dangerousStateDistance = 5.0f;
        [SerializeField]
        private float deadlyStateDistance = -1;

        [SerializeField]
        private bool visible = true;



        private event RoadlineSafetyLevelChangedHandler safetyLevelChange;
        /// <summary>
        /// Explicit interface event that forwards subscriptions to the private field, which the
        /// SafeDistance setter raises.
        /// </summary>
        event RoadlineSafetyLevelChangedHandler IRoadlineModel.SafetyLevelChanged
        {
            add
            {
                safetyLevelChange += value;
            }

            remove
            {
                safetyLevelChange -= value;
            }
        }


        private IPlayerLocation playerLocation;
        private IPlayerLocation PlayerLocation
        {
            get
            {
                // Resolved on first use rather than in Awake, then cached for all later IsSafe
                // calls.
                if (playerLocation == null)
                {
                    playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
                }

                return playerLocation;
            }
        }


        protected override IRoadlineModel GetEncapsulatedClass()
        {
            return this;
        }


        float IRoadlineModel.SafeDistance
        {
            get
            {
                return safeDistance;
            }

            set
            {
                safeDistance = value;

                SafetyLevel newSafetyLevel = GetSafetyLevel(value);

                // Handlers run before currentSafetyLevel is updated. With thresholds -1 and 5,
                // setting 3 after a Safe state raises Dangerous once, and setting 4 next raises
                // nothing.
                if (newSafetyLevel != currentSafetyLevel)
                {
                    if (safetyLevelChange != null)
                    {
                        safetyLevelChange(newSafetyLevel);
                    }

                    currentSafetyLevel = newSafetyLevel;
                }
            }
        }

        float IRoadlineModel.YPosition
        {
            get
            {
                return 0;
            }
        }


        SafetyLevel IRoadlineModel.InitialSafetyLevel
        {
            get
            {
                return initialSafetyLevel;
            }
        }

        bool IRoadlineModel.IsSafe(float x)
        {
            float footPointOfPlayerX = PlayerLocation.FootPoint.x;
            float upperBoundOfSafeArea = footPointOfPlayerX - safeDistance;
            // Strictly greater: with the foot point at x = 20 and safeDistance 10, x = 10.5 is
            // safe and x = 10 is not.
            return x > upperBoundOfSafeArea;
        }

        float IRoadlineModel.GetSafetyDistance(SafetyLevel safetyLevel)
        {
            switch (safetyLevel)
            {
                case SafetyLevel.Safe:
                    return safeStateDistance;
                case SafetyLevel.Dangerous:
                    return dangerousStateDistance;
                case SafetyLevel.Deadly:
                    return deadlyStateDistance;
            }

            // Reached for any SafetyLevel value other than the three handled cases.
            return 0;
        }

        bool IRoadlineModel.Visible
        {
            get
            {
                return visible;
            }

            set
            {
                visible = value;
            }
        }


        /// <summary>
        /// The parameter shadows the field, and both bounds are inclusive: with deadly -1 and
        /// dangerous 5, a value of -1 is Deadly, 5 is Dangerous and 5.1 is Safe.
        /// </summary>
        private SafetyLevel GetSafetyLevel(float safeDistance)
        {
            if (safeDistance <= deadlyStateDistance)
            {
                return SafetyLevel.Deadly;
            }

            if (safeDistance <= dangerousStateDistance)
            {
                return SafetyLevel.Dangerous;
            }

            return SafetyLevel.Safe;
        }

        private void Awake()
        {
            currentSafetyLevel = initialSafetyLevel;
        }

    }
}
