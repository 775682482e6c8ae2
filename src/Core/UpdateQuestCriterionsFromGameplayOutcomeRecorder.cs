/*
 * Turns final gameplay outcome values into quest progress. On awake it takes the quest updater
 * from the application services, and each time gameplay loads it subscribes to that session's
 * outcome recorder. Each reported item is mapped to its quest criterion and passed on without
 * immediate saving, leaving persistence to the save that runs when gameplay unloads.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core
{
    public class UpdateQuestCriterionsFromGameplayOutcomeRecorder : MonoBehaviour
    {
        private IQuestUpdater questUpdater;

        public void Awake()
        {
            questUpdater = ApplicationEntry.Instance.Service.QuestUpdater;

            GameplayEntry.Loaded += GameplayEntry_Loaded;
        }

        private void Recorder_FinalValueAdded(GameplayOutcomeItem item, float finalAddedValue)
        {
            switch (item)
            {
                case GameplayOutcomeItem.GearsFinalCollected:
                    questUpdater.UpdateCriterionValue(QuestCriterion.CollectGears, finalAddedValue, false);
                    break;

                case GameplayOutcomeItem.DistanceRun:
                    questUpdater.UpdateCriterionValue(QuestCriterion.RunDistance, finalAddedValue, false);
                    break;

                case GameplayOutcomeItem.ScoreFinal:
                    questUpdater.UpdateCriterionValue(QuestCriterion.Score, finalAddedValue, false);
                    break;

                // Consumed diamonds and destroyed enemies update no criterion, and items not
                // listed in the switch are ignored as well.
                case GameplayOutcomeItem.DiamondComsumed:
                    break;

                case GameplayOutcomeItem.EnemyDestroyed:
                    break;

                case GameplayOutcomeItem.PowerUpCollected:
                    questUpdater.UpdateCriterionValue(QuestCriterion.CollectPowerup, finalAddedValue, false);
                    break;

                case GameplayOutcomeItem.WeaponActivations:
                    questUpdater.UpdateCriterionValue(QuestCriterion.UseWeaponSkill, finalAddedValue, false);
                    break;
            }
        }

        private void GameplayEntry_Loaded()
        {
            // Subscribing here, after load, reaches the recorder of the gameplay entry that has
            // just loaded.
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GameplayOutcome.Recorder.FinalValueAdded += Recorder_FinalValueAdded;
        }
    }
}
