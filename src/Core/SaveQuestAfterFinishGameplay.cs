/*
 * Saves all registered quests through the quest updater each time gameplay unloads. The updater is
 * taken from the application services on awake.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;

using UnityEngine;

namespace GALDETRO.Core
{
    public class SaveQuestAfterFinishGameplay : MonoBehaviour
    {
        private IQuestUpdater questUpdater;

        public void Awake()
        {
            questUpdater = ApplicationEntry.Instance.Service.QuestUpdater;

            GameplayEntry.Unloaded += GameplayEntry_Unloaded;
        }

        private void GameplayEntry_Unloaded()
        {
            if (questUpdater != null)
            {
                questUpdater.SaveAllRegisteredQuests();
            }
        }
    }
}
