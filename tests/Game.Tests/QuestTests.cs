/*
 * Exercises quest assets from Resources through the shared quest updater, the menu's quest rows
 * and the notification hub. Each test feeds criterion values through IQuestUpdater or unlocks
 * items in PlayerDataManager. It then loads the quest asset again to read its state. Persistence
 * is checked by calling Restart and reloading, which passes only if the state was written before
 * the restart.
 */
using System.Collections.Generic;
using GALDETRO.Core;
using GALDETRO.Core.PlayerData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class QuestTests : HostTest
    {
        public QuestTests() : base("menu")
        {
        }

        /// <summary>
        /// Loads an asset from the Quests resource folder by asset name, so "CollectGears" loads
        /// Quests/CollectGears; an unknown name gives null.
        /// </summary>
        private static QuestScriptableObject Quest(string name)
        {
            return Resources.Load<QuestScriptableObject>("Quests/" + name);
        }

        /// <summary>
        /// Looked up through ApplicationEntry on every access rather than cached, so a test that
        /// restarts part way through reads from the current entry.
        /// </summary>
        private static IQuestUpdater Updater
        {
            get { return ApplicationEntry.Instance.Service.QuestUpdater; }
        }

        /// <summary>
        /// Reports activeSelf of the object found at the hierarchy path, so a child counts as shown
        /// even when one of its parents is inactive.
        /// </summary>
        private static bool Shown(string path)
        {
            return Engine.Find(path).activeSelf;
        }

        [Fact]
        public void QuestShowsProgressCompletesResetsAndLoadsItsSavedState()
        {
            var quest = Quest("CollectGears");
            // 40 against a target of 100 gives a progress text whose count is wrapped in the
            // colour tag that was passed in.
            quest.IncreaseCriterionValue(40);
            Assert.Equal("Gears collected: <color=red>40/100</color>", quest.GetProgressDescription("red"));
            Assert.False(quest.Completed);

            // 40 + 60 reaches exactly 100, which must set Completed.
            quest.IncreaseCriterionValue(60);
            Assert.True(quest.Completed);
            ((IQuest)quest).SaveData();
            // The save comes before ResetQuest, and the reset sets the in-memory value back to 0.
            quest.ResetQuest();
            Assert.Equal(0, quest.CriterionValue);

            // The reloaded quest is still Completed after the restart even though ResetQuest ran,
            // so the saved state is what gets loaded.
            Restart("empty");
            Assert.True(Quest("CollectGears").Completed);
        }

        [Fact]
        public void UpdatesReachMatchingQuestsAndRunEndUnregistersAndResets()
        {
            var completed = new List<string>();
            // Collects the name of every quest the updater reports as completed, so the test can
            // check that each completion is raised once.
            Updater.QuestCompleted += q => completed.Add(q.QuestName);

            // 150 and then 10 both go to CollectGears, yet only one completion may be recorded and
            // the value stays at 150, so a completed quest takes no further progress.
            Updater.UpdateCriterionValue(QuestCriterion.CollectGears, 150, false);
            Updater.UpdateCriterionValue(QuestCriterion.CollectGears, 10, false);
            // ScoreWithCharacter1 must stay at 0 after this Score update, because no character
            // switch has been made in this test.
            Updater.UpdateCriterionValue(QuestCriterion.Score, 5000, false);
            Updater.UpdateCriterionValue(QuestCriterion.RunDistance, 200, false);

            Assert.Equal(new[] { "Collect 100 gears" }, completed);
            Assert.Equal(150, Quest("CollectGears").CriterionValue);
            Assert.Equal(0, Quest("ScoreWithCharacter1").CriterionValue);
            Assert.Equal(200, Quest("RunDistance").CriterionValue);

            // Leaving gameplay for the menu must log the unregistering of the completed quest and
            // reset RunDistance to 0, while CollectGears keeps its 150 and ignores another update
            // of 10.
            var output = Run("scene gameplay", "scene menu");
            Assert.Contains("Unregistered quest: Collect 100 gears", output);
            Assert.Equal(0, Quest("RunDistance").CriterionValue);
            Updater.UpdateCriterionValue(QuestCriterion.CollectGears, 10, false);
            Assert.Equal(150, Quest("CollectGears").CriterionValue);
        }

        [Fact]
        public void ChangingTheCharacterRechecksWhichQuestsCount()
        {
            var characters = PlayerDataManager.Instance.CharacterProgress.Data;
            // Character 1 is unlocked and made current, so the Score update reaches
            // ScoreWithCharacter1.
            characters.UnlockNewObject(1, 0);
            characters.SetCurrentObjectId(1);
            Updater.UpdateCriterionValue(QuestCriterion.Score, 300, false);
            Assert.Equal(300, Quest("ScoreWithCharacter1").CriterionValue);

            // After switching back to character 0, the second Score update of 300 must be ignored,
            // so the value stays 300 instead of becoming 600.
            characters.SetCurrentObjectId(0);
            Updater.UpdateCriterionValue(QuestCriterion.Score, 300, false);
            Assert.Equal(300, Quest("ScoreWithCharacter1").CriterionValue);
        }

        [Fact]
        public void CompletedQuestShowsTheNotificationWithItsNameAndIcon()
        {
            // Exactly 100 completes CollectGears, which must activate the hub notification and
            // fill its text with the quest name and its icon with the quest sprite.
            Updater.UpdateCriterionValue(QuestCriterion.CollectGears, 100, false);

            Assert.True(Shown("ApplicationEntry/GameNotificationHub/Notification"));
            Assert.Equal("Collect 100 gears", Run("show ApplicationEntry/GameNotificationHub/Notification/Message Text text").Trim());
            Assert.Equal("CollectGears", Run("show ApplicationEntry/GameNotificationHub/Notification/Icon Image sprite").Trim());
        }

        [Fact]
        public void UnlockingPetsCapesAndWeaponsCountsAndSaves()
        {
            // Unlocking the pet and the cape alone leaves GetEquipments incomplete. After the
            // weapon unlock and a restart, both GetPet and GetEquipments must read as completed,
            // so the unlocks are counted and saved without an explicit save call.
            PlayerDataManager.Instance.PetProgress.Data.UnlockNewObject(2, 0);
            PlayerDataManager.Instance.CapeProgress.Data.UnlockNewObject(1, 0);
            Assert.False(Quest("GetEquipments").Completed);
            PlayerDataManager.Instance.WeaponProgress.Data.UnlockNewObject(1, 0);

            Restart("empty");
            Assert.True(Quest("GetPet").Completed);
            Assert.True(Quest("GetEquipments").Completed);
        }

        [Fact]
        public void RowShowsTheQuestAndItsButtonAndClaimPaysOnce()
        {
            const string row = "ApplicationEntry/Quests/CollectGears";
            // Before any progress, the row shows the name, the icon and the reward value 50 under
            // its NotCompleted child.
            Assert.Equal("Collect 100 gears", Run("show " + row + "/Name Text text").Trim());
            Assert.Equal("CollectGears", Run("show " + row + "/Icon Image sprite").Trim());
            Assert.Equal("50", Run("show " + row + "/NotCompleted/Value Text text").Trim());
            Assert.True(Shown(row + "/NotCompleted"));

            Updater.UpdateCriterionValue(QuestCriterion.CollectGears, 100, false);
            // Refresh on QuestList runs before the check so that the row reflects the quest that
            // was just completed.
            Run("call ApplicationEntry/Quests QuestList Refresh");
            Assert.True(Shown(row + "/Completed"));
            Assert.False(Shown(row + "/NotCompleted"));

            // ClaimReward is called twice. With a reward of 50 the balance must end at 550, so
            // only one call pays, and the row then switches to Claimed.
            Run("call " + row + " QuestView ClaimReward", "call " + row + " QuestView ClaimReward");
            Assert.Equal(550, PlayerDataManager.Instance.FinanceProgress.Data.Gears);
            Assert.True(Shown(row + "/Claimed"));
            Assert.False(Shown(row + "/Completed"));

            // After restarting into the menu, both RewardedFlag and the Claimed row must survive,
            // so the claim is persisted.
            Restart("menu");
            Assert.True(Quest("CollectGears").RewardedFlag);
            Assert.True(Shown(row + "/Claimed"));
        }

        [Fact]
        public void QuestEditorComponentsRegisterLogAndNotify()
        {
            // Adder stays inactive while QuestAdder_Test is added and pointed at the GetPet asset,
            // and only then is it activated. The expected output is the registration message
            // followed by "Added quest", which shows both happen on activation with the quest
            // already set.
            var output = Run("add Adder Transform", "active Adder false", "add Adder QuestAdder_Test",
                "set Adder QuestAdder_Test quest asset:Quests/GetPet", "add Listener QuestCompletedNotification_Test", "active Adder true");
            Assert.Equal(new[] { "Registered quest: Get a pet", "Added quest" }, Lines(output));

            // A GetPet update of 1 completes the quest, and the listener added beside the adder
            // must log that completion.
            Assert.Contains("Completed quest Get a pet", Capture(() => Updater.UpdateCriterionValue(QuestCriterion.GetPet, 1, false)));

            // TestNotification is pointed at the hub's notification and shows "hi", which must
            // replace the text in the same Message object that quest completions use.
            Run("add Notify TestNotification", "set Notify TestNotification notification @ApplicationEntry/GameNotificationHub/Notification",
                "set Notify TestNotification message hi", "call Notify TestNotification Show");
            Assert.Equal("hi", Run("show ApplicationEntry/GameNotificationHub/Notification/Message Text text").Trim());
        }
    }
}
