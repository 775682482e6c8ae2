/*
 * Tracks registered quests grouped by criterion and feeds gameplay progress into them. Each quest
 * is registered with a flag saying whether it applies to the current character.
 * UpdateCriterionValue advances only quests that are incomplete and flagged; on completion it
 * raises QuestCompleted and queues the quest for removal. When gameplay unloads, the queue is
 * drained through Unregister, and single-game quests still registered are reset. Single-game
 * quests are saved only once completed, while other quests are saved whenever progress is written.
 */
using System.Collections.Generic;

using GALDETRO.Core.Gameplay;
using GALDETRO.Core.PlayerData;

using UnityEngine;

namespace GALDETRO.Core
{
    public class QuestUpdater : MonoBehaviour, IQuestUpdater
    {
        /// <summary>
        /// Lists are created lazily for each criterion and stay in the map even after they are
        /// emptied.
        /// </summary>
        private Dictionary<QuestCriterion, List<IQuest>> questsDictionary = new Dictionary<QuestCriterion, List<IQuest>>();
        /// <summary>
        /// Completed quests wait here, because removing them from their list inside
        /// UpdateCriterionValue's foreach would throw InvalidOperationException.
        /// </summary>
        private List<IQuest> toUnregisterQuestsQueue = new List<IQuest>();

        /// <summary>
        /// The value -1 marks the id as not loaded yet.
        /// </summary>
        private int currentCharacterId = -1;

        // Properties
        #region Properties

        public int CurrentCharacterId
        {
            get
            {
                // Any negative value triggers a reload from the player's current character on the
                // next read.
                if (currentCharacterId < 0)
                {
                    currentCharacterId = PlayerDataManager.Instance.CharacterProgress.Data.CurrentObject.ObjectId;
                }

                return currentCharacterId;
            }
            set
            {
                currentCharacterId = value;
            }
        }

        #endregion Properties

        // Events
        #region Events

        public event QuestCompleletedHandler QuestCompleted;

        #endregion Events

        // Interface methods implementation
        #region Interface implementation

        // Register methods
        #region Register
        public void Register(IQuest quest)
        {
            GetQuestsList(quest.Criterion).Add(quest);

            // The flag is taken against the character at registration time; SetCurrentCharacterId
            // refreshes it later.
            quest.MeetCurrentConditionFlag = MeetCondition(quest.Context);

            GALDETROLog.Log(string.Format("Registered quest: {0}", quest.QuestName));
        }

        public void Unregister(IQuest quest)
        {
            // This must run before removal: an unfinished single-game quest is reset, and every
            // quest is saved on the way out.
            ProcessQuestBeforeRemove(quest);
            RemoveQuest(quest);

            GALDETROLog.Log(string.Format("Unregistered quest: {0}", quest.QuestName));
        }
        #endregion Register

        // Update methods
        #region Update

        public void UpdateCriterionValue(QuestCriterion questCriterion, float increasedValue, bool saveImmediately)
        {
            // A criterion with no quests gets an empty list, so the loop simply does nothing.
            List<IQuest> quests = GetQuestsList(questCriterion);

            foreach (IQuest quest in quests)
            {
                if (!quest.Completed && quest.MeetCurrentConditionFlag)
                {
                    quest.IncreaseCriterionValue(increasedValue);

                    if (quest.Completed)
                    {
                        if (QuestCompleted != null)
                        {
                            // Handlers run before the quest is queued and before it is saved.
                            QuestCompleted(quest);
                        }

                        toUnregisterQuestsQueue.Add(quest);
                    }

                    // Unfinished single-game progress is not saved, because it is reset when
                    // gameplay unloads.
                    if (saveImmediately && (quest.Completed || !quest.Context.SingleGame))
                    {
                        quest.SaveData();
                    }
                }
            }
        }

        #endregion Update

        // Set methods
        #region Set

        public void SetCurrentCharacterId(int characterId)
        {
            CurrentCharacterId = characterId;
            // Re-evaluates every registered quest, so only quests for the new character, or for
            // any character, keep advancing.
            ReassessionCondition();
            GALDETROLog.Log(string.Format("QuestUpdater.SetCurrentCharacterId: {0}", characterId));
        }

        #endregion Set

        // Process methods
        #region Process

        public void SaveAllRegisteredQuests()
        {
            foreach (List<IQuest> quests in questsDictionary.Values)
            {
                foreach (IQuest quest in quests)
                {
                    // Same save rule as UpdateCriterionValue: persistent quests are always saved,
                    // and single-game quests only when completed.
                    if (!quest.Context.SingleGame || quest.Completed)
                    {
                        quest.SaveData();
                    }
                }
            }
        }

        #endregion Process

        #endregion Interface implementation

        // UnityMessages methods
        #region UnityMessages

        public void Awake()
        {
            GameplayEntry.Unloaded += GameplayEntry_Unloaded;
        }

        #endregion UnityMessages

        // Support methods
        #region Support methods

        private void ProcessQuestBeforeRemove(IQuest quest)
        {
            if (!quest.Completed && quest.Context.SingleGame)
            {
                quest.ResetQuest();
            }

            quest.SaveData();
        }

        private void RemoveQuest(IQuest quest)
        {
            List<IQuest> quests = GetQuestsList(quest.Criterion);
            quests.Remove(quest);
        }

        private void ProcessUnregisterQueue()
        {
            foreach (IQuest quest in toUnregisterQuestsQueue)
            {
                Unregister(quest);
            }

            toUnregisterQuestsQueue.Clear();
        }

        private bool MeetCondition(QuestContext context)
        {
            // A negative CharacterId means any character qualifies. For example, a context of 2
            // with a current id of 3 fails, while a context of -1 always passes.
            if (context.CharacterId >= 0 && context.CharacterId != CurrentCharacterId)
            {
                return false;
            }

            return true;
        }

        private void ReassessionCondition()
        {
            foreach (List<IQuest> quests in questsDictionary.Values)
            {
                foreach (IQuest quest in quests)
                {
                    quest.MeetCurrentConditionFlag = MeetCondition(quest.Context);
                }
            }
        }

        private List<IQuest> GetQuestsList(QuestCriterion questCriterion)
        {
            List<IQuest> quests;

            if (questsDictionary.TryGetValue(questCriterion, out quests))
            {
                return quests;
            }

            quests = new List<IQuest>();
            questsDictionary.Add(questCriterion, quests);

            return quests;
        }

        private void GameplayEntry_Unloaded()
        {
            // Draining the queue first removes completed quests, so the following reset touches
            // only unfinished single-game quests.
            ProcessUnregisterQueue();
            ResetSingleGameQuest();
        }

        private void ResetSingleGameQuest()
        {
            foreach (List<IQuest> quests in questsDictionary.Values)
            {
                foreach (IQuest quest in quests)
                {
                    if (quest.Context.SingleGame)
                    {
                        quest.ResetQuest();
                    }
                }
            }
        }

        #endregion Support methods
    }
}
