/*
 * Bundles the application-wide services that the entry's inspector fills in. Each private
 * serialized field holds a component, and a read-only property hands it out: QuestUpdater and
 * PlayerFinance through interfaces, the others as their classes. Nothing in the class sets the
 * fields, so a property returns null when its field was left empty.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// The services of the application, set in the inspector of the application entry.
    /// </summary>
    [Serializable]
    public class ApplicationService
    {
        [SerializeField]
        private QuestUpdater questUpdater;

        [SerializeField]
        private PlayerFinanceService playerFinance;

        [SerializeField]
        private MessagePopup messagePopup;

        [SerializeField]
        private Shop shop;

        [SerializeField]
        private GameNotificationHub gameNotificationHub;

        public IQuestUpdater QuestUpdater
        {
            get { return questUpdater; }
        }

        public IPlayerFinanceService PlayerFinance
        {
            get { return playerFinance; }
        }

        public MessagePopup MessagePopup
        {
            get { return messagePopup; }
        }

        public Shop Shop
        {
            get { return shop; }
        }

        public GameNotificationHub GameNotificationHub
        {
            get { return gameNotificationHub; }
        }
    }
}
