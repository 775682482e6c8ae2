/*
 * Keeps the quest updater's current character id in sync. It uses the selected character when the
 * selection changes or gameplay unloads, and the in-game player's character when the player
 * resurrects. Awake makes the selection and load/unload subscriptions once, and the resurrect hook
 * is added each time gameplay loads.
 */
using UnityEngine;

using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core
{
    public class QuestUpdaterCharacterContextChangeDetector : MonoBehaviour
    {
        private IQuestUpdater questUpdater;

        public void Awake()
        {
            questUpdater = ApplicationEntry.Instance.Service.QuestUpdater;

            PlayerDataManager.Instance.CharacterProgress.Data.CurrentObjectChanged += CurrentCharacterChanged;

            GameplayEntry.Loaded += GameplayEntry_Loaded;
            GameplayEntry.Unloaded += GameplayEntry_Unloaded;
        }

        private void GameplayEntry_Unloaded()
        {
            // Once gameplay ends, the selected character in player data drives quest tracking
            // again.
            questUpdater.SetCurrentCharacterId(PlayerDataManager.Instance.CharacterProgress.Data.CurrentObject.ObjectId);
        }

        private void GameplayEntry_Loaded()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.Resurrect += GameplayWorkflow_Resurrect;
        }

        private void GameplayWorkflow_Resurrect()
        {
            questUpdater.SetCurrentCharacterId(MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.CharacterId);
        }

        private void CurrentCharacterChanged(PlayerOwnedObject currentCharacter)
        {
            questUpdater.SetCurrentCharacterId(currentCharacter.ObjectId);
        }
    }
}
