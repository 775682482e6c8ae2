/*
 * Watches the outcome recorder's added values and, on each distance update, reads the run's total
 * distance and raises OnNewMileStone once for every milestone passed since the last one. It
 * subscribes on Awake, so the gameplay entry and its recorder must already exist.
 */
using System;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Raises OnNewMileStone each time the run's distance passes another multiple of the
    /// milestone distance.
    /// </summary>
    public class RunningMileStoneTracker : MonoBehaviour, IRunningMileStoneTracker
    {
        [SerializeField]
        private float mileStoneDistance = 100;

        /// <summary>
        /// The last milestone reached, a multiple of mileStoneDistance that starts at 0.
        /// </summary>
        public float CurrentileStoneMeter { get; private set; }

        public event Action OnNewMileStone;

        public void Awake()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GameplayOutcome.Recorder.FinalValueAdded += Recorder_FinalValueAdded;
        }

        private void Recorder_FinalValueAdded(GameplayOutcomeItem item, float finalAddedValue)
        {
            // Only distance changes matter; other outcome items are ignored.
            if (item != GameplayOutcomeItem.DistanceRun)
            {
                return;
            }

            var distance = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GameplayOutcome.Recorder.GameplayOutcome.GetOutcomeValue(GameplayOutcomeItem.DistanceRun);
            // A loop rather than a single check, so a large jump raises one event per milestone:
            // with a distance of 100, a meter at 0 and a distance of 250, it fires twice and
            // leaves the meter at 200. A mileStoneDistance of zero or less would never end the
            // loop.
            while (distance >= CurrentileStoneMeter + mileStoneDistance)
            {
                CurrentileStoneMeter += mileStoneDistance;
                if (OnNewMileStone != null)
                {
                    OnNewMileStone();
                }
            }
        }
    }
}
