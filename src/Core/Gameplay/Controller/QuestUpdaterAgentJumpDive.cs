/*
 * Counts jumps and dives for quests. On each player movement state change into Jump or Dive, one
 * unit is reported to the matching criterion through the application's quest updater; changes into
 * any other state are ignored.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    using Architecture;
	using Model.Player;
    using UnityEngine;

    public class QuestUpdaterAgentJumpDive : MonoBehaviour
    {
        private IQuestUpdater questUpdater;

        #region Monobehaviour callbacks
        public void Awake()
        {
            // The quest updater comes from the application entry, while the movement events come
            // from the gameplay entry.
            questUpdater = MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.MovementStateChanged += Location_MovementStateChanged;
        }
        #endregion
        private void Location_MovementStateChanged(
            PlayerMovementState oldState,
            PlayerMovementState newState)
        {
            if (newState == PlayerMovementState.Jump)
            {
                questUpdater.UpdateCriterionValue(QuestCriterion.PerformJump, 1f, false);
            }
            else if (newState == PlayerMovementState.Dive)
            {
                questUpdater.UpdateCriterionValue(QuestCriterion.PerformDive, 1f, false);
            }
        }
    }
}
