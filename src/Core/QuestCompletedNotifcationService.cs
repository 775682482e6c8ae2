/*
 * Shows a game notification each time the quest updater reports a completed quest, built from the
 * serialized notification object and the quest's name and icon. The subscription is made in Awake.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core
{
    public class QuestCompletedNotifcationService : MonoBehaviour
    {
        [SerializeField]
        private MonoBehaviourGameNotification notificationObject;

        public void Awake()
        {
            MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater.QuestCompleted += QuestUpdater_QuestCompleted;
        }

        private void QuestUpdater_QuestCompleted(IQuest quest)
        {
            MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.GameNotificationHub.ShowNotification(notificationObject, quest.QuestName, quest.QuestIcon);
        }
    }
}
