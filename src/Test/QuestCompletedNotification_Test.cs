using GALDETRO.Core;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Test
{
    public class QuestCompletedNotification_Test : MonoBehaviour
    {
        private IQuestUpdater questUpdater;

        public void Awake()
        {
            // Subscribes on Awake, so each instance of this component logs every completed quest
            // until it is destroyed.
            questUpdater = MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater;
            questUpdater.QuestCompleted += QuestUpdater_QuestCompleted;
        }

        public void OnDestroy()
        {
            questUpdater.QuestCompleted -= QuestUpdater_QuestCompleted;
        }

        private void QuestUpdater_QuestCompleted(IQuest quest)
        {
            Debug.Log(string.Format("Completed quest {0}", quest.QuestName));
        }
    }
}
