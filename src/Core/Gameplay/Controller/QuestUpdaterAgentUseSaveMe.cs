/*
 * Each time the gameplay workflow raises Resurrect, one unit is reported to the UseSaveMe quest
 * criterion through the application's quest updater; Awake subscribes to the event.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    using Architecture;
    using UnityEngine;

    public class QuestUpdaterAgentUseSaveMe : MonoBehaviour
    {
        #region Monobehaviour callbacks
        public void Awake()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.Resurrect += GameplayWorkflow_Resurrect;
        }
        #endregion

        private void GameplayWorkflow_Resurrect()
        {
            MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater.UpdateCriterionValue(QuestCriterion.UseSaveMe, 1f, false);
        }
    }
}
