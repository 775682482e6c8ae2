using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    /// <summary>
    /// The game's quests and their rows. It registers the quests that are not completed with the
    /// quest updater when it wakes, and pays a completed quest's reward once when its row claims
    /// it.
    /// </summary>
    public class QuestList : MonoBehaviour
    {
        [SerializeField]
        private List<QuestScriptableObject> quests = new List<QuestScriptableObject>();

        [SerializeField]
        private List<QuestView> rows = new List<QuestView>();

        public void Awake()
        {
            var questUpdater = MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater;
            foreach (var quest in quests)
            {
                if (!quest.Completed)
                {
                    questUpdater.Register(quest);
                }
            }

            foreach (var row in rows)
            {
                row.PlayerClaimReward += Row_PlayerClaimReward;
            }
        }

        public void OnEnable()
        {
            Refresh();
        }

        public void Refresh()
        {
            for (int i = 0; i < rows.Count && i < quests.Count; i++)
            {
                rows[i].SetContent(quests[i], i);
            }
        }

        private void Row_PlayerClaimReward(IQuest quest, int idInListView)
        {
            if (!quest.Completed || quest.RewardedFlag)
            {
                return;
            }

            var financeProgress = PlayerDataManager.Instance.FinanceProgress;
            financeProgress.Data.Add(quest.Reward);
            financeProgress.SaveData();

            quest.RewardedFlag = true;
            quest.SaveData();

            rows[idInListView].SetContent(quest, idInListView);
        }
    }
}
