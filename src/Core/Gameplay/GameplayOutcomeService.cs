/*
 * Tracks the run's outcome. Initialize takes the starting foot point x. On each frame's
 * position-follow step, the forward gain is added as distance while the state is Play. Over folds
 * the recorded outcome into the player's statistics and saves them.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Records the outcome of the run: the distance as the player advances while playing, the
    /// values the game adds; when the run is over, the outcome goes into the player's statistics,
    /// which are saved.
    /// </summary>
    public class GameplayOutcomeService : MonoBehaviour, IGameplayOutcomeService
    {
        private readonly GameplayOutcomeRecorder recorder = new GameplayOutcomeRecorder();
        private float lastFootPointX;

        public IGameplayOutcomeRecorder Recorder
        {
            get { return recorder; }
        }

        public void Awake()
        {
            var controller = MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller;
            controller.GameplayWorkflow.Initialize += GameplayWorkflow_Initialize;
            controller.GameplayWorkflow.Over += GameplayWorkflow_Over;
            controller.UpdateWorkflow.OnUpdatePositionFollow += UpdateWorkflow_OnUpdatePositionFollow;
        }

        private float FootPointX
        {
            get { return MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.FootPoint.x; }
        }

        private void GameplayWorkflow_Initialize()
        {
            // Sets the baseline, so the first frame measures from the start position.
            lastFootPointX = FootPointX;
        }

        private void UpdateWorkflow_OnUpdatePositionFollow()
        {
            var footPointX = FootPointX;
            // Only forward movement during Play counts, and moving back or standing still adds
            // nothing: x going from 10 to 12.5 adds 2.5.
            if (MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.GameplayState == Controller.GameplayState.Play && footPointX > lastFootPointX)
            {
                recorder.AddValue(GameplayOutcomeItem.DistanceRun, footPointX - lastFootPointX);
            }

            // Updated in every state, so ground covered outside Play is skipped rather than
            // counted once Play resumes.
            lastFootPointX = footPointX;
        }

        private void GameplayWorkflow_Over()
        {
            var statistics = PlayerDataManager.Instance.GameplayStatisticsProgress;
            statistics.Data.AddGameplayOutcome(recorder.GameplayOutcome);
            statistics.SaveData();
        }
    }
}
