/*
 * Checks that player data held by PlayerDataManager survives a restart only after an explicit
 * save. Each test changes a progress or settings object, calls SaveData or leaves it unsaved, then
 * runs Restart("empty") and reads the freshly loaded instance. Character progress starts with
 * object 0 current, while cape progress starts with -1, the same id Unequip leaves. The unlock and
 * current-object events fire on the in-memory data before anything is saved.
 */
using System.Collections.Generic;
using GALDETRO.Core.PlayerData;
using Xunit;

namespace Game.Tests
{
    public class PlayerDataTests : HostTest
    {
        [Fact]
        public void OwnedItemsChangeWithEventsAndTheNextStartLoadsWhatWasSaved()
        {
            var characters = PlayerDataManager.Instance.CharacterProgress;
            Assert.Equal(0, characters.Data.CurrentObject.ObjectId);
            Assert.Equal(-1, PlayerDataManager.Instance.CapeProgress.Data.CurrentObject.ObjectId);

            var unlocked = new List<int>();
            var equipped = new List<int>();
            characters.Data.UnlockedNewObject += o => unlocked.Add(o.ObjectId);
            characters.Data.CurrentObjectChanged += o => equipped.Add(o.ObjectId);
            // Unlocking at level 1 and then LevelUpObject(3, 2) give level 3 after the reload.
            // Only the unlock raises UnlockedNewObject.
            characters.Data.UnlockNewObject(3, 1);
            characters.Data.LevelUpObject(3, 2);
            characters.Data.SetCurrentObjectId(3);
            characters.SaveData();

            Assert.Equal(new[] { 3 }, unlocked);
            Assert.Equal(new[] { 3 }, equipped);

            Restart("empty");
            var loaded = PlayerDataManager.Instance.CharacterProgress.Data;
            // The loaded data is a new object, so the values below come from what was saved rather
            // than from the instance changed above.
            Assert.NotSame(characters.Data, loaded);
            Assert.Equal(3, loaded.CurrentObject.ObjectId);
            Assert.Equal(3, loaded.CurrentObject.ObjectLevel);
            // Object 0 stays unlocked after the load, so the saved change to object 3 keeps the
            // default unlock.
            Assert.True(loaded.IsObjectUnlocked(0));

            loaded.Unequip();
            Assert.Equal(-1, loaded.CurrentObject.ObjectId);
        }

        [Fact]
        public void UnsavedChangesAreNotLoadedOnTheNextStart()
        {
            // No SaveData follows, so this unlock lives only in memory until the restart.
            PlayerDataManager.Instance.CharacterProgress.Data.UnlockNewObject(4, 0);

            Restart("empty");

            Assert.False(PlayerDataManager.Instance.CharacterProgress.Data.IsObjectUnlocked(4));
        }

        [Fact]
        public void AchievementLevelsRiseFromFreshProgressAndAreLoadedOnTheNextStart()
        {
            var achievements = PlayerDataManager.Instance.AchievementProgress;
            // Two level-ups of achievement 1 from fresh progress give the levels {0, 2}, with
            // achievement 0 untouched.
            achievements.Data.LevelUp(1);
            achievements.Data.LevelUp(1);
            achievements.SaveData();

            Restart("empty");

            Assert.Equal(new[] { 0, 2 }, PlayerDataManager.Instance.AchievementProgress.Data.AchievementsLevels);
        }

        [Fact]
        public void SettingsKeepTheirValuesThroughSaveAndLoad()
        {
            var settings = PlayerDataManager.Instance.GameSetting;
            settings.Data.UseMusic = true;
            settings.Data.UseVibration = true;
            settings.SaveData();

            Restart("empty");

            Assert.True(PlayerDataManager.Instance.GameSetting.Data.UseMusic);
            // UseSoundEffect was never set, and after the load it reads false.
            Assert.False(PlayerDataManager.Instance.GameSetting.Data.UseSoundEffect);
            Assert.True(PlayerDataManager.Instance.GameSetting.Data.UseVibration);
        }
    }
}
