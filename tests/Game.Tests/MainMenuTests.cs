/*
 * Checks the main menu scene: the character box showing equipped items, the character's fall-in
 * animation, selection buttons with locked, selected and viewing marks, the context button that
 * buys, equips and upgrades, detail panels, and how equipped items carry into a gameplay run.
 * Player progress is changed directly through PlayerDataManager.Instance via Data and Own, then
 * the view is refreshed with menu or call commands and read back with show commands or scene
 * lookups. Click presses a screen's context button a given number of times, and a Restart between
 * steps checks what was saved to the test's data folder.
 */
using System.Linq;
using GALDETRO.Core;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Core.PlayerData;
using Spine.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MainMenuTests : HostTest
    {
        /// <summary>
        /// The animated character inside the menu's character box.
        /// </summary>
        private const string Character = "MainMenu/CharacterBox/Character";

        public MainMenuTests() : base("menu")
        {
        }

        private static IPlayerDataManager Data
        {
            // Restart clears this singleton, so after a restart the instance read here is the one
            // rebuilt from saved data.
            get { return PlayerDataManager.Instance; }
        }

        private static void Own(PlayerOwnedObjectProgressData progress, int id, int level = 0)
        {
            // Unlocks id at the given level, then makes it the current one, so the menu or a run
            // equips it.
            progress.UnlockNewObject(id, level);
            progress.SetCurrentObjectId(id);
        }

        private static bool Active(string path)
        {
            // activeSelf, so a mark counts as shown even while a parent is hidden.
            return Engine.Find(path).activeSelf;
        }

        private string Show(string path, string type = "Text", string member = "text")
        {
            return Run("show " + path + " " + type + " " + member).Trim();
        }

        private string ShownCharacter()
        {
            // The Animator's controller name identifies the shown character, for example
            // "Character2".
            return Show(Character, "Animator", "runtimeAnimatorController");
        }

        private static float Height()
        {
            return Engine.Find(Character).transform.position.y;
        }

        private static bool[] Marks(string button)
        {
            // Active states of a button's locked, selected and viewing children, in that order.
            return new[] { "locked", "selected", "viewing" }.Select(m => Active("MainMenu/" + button + "/" + m)).ToArray();
        }

        private void Click(string screen, int times = 1)
        {
            for (var i = 0; i < times; i++)
                Run("call MainMenu/" + screen + "/Context " + (screen == "Capes" ? "CapeSelectionContextButton" : "CharacterSelectionContextButtonManager") + " OnContextButtonClick");
        }

        [Fact]
        public void TheBoxShowsTheEquippedCharacterCapeWeaponAndPet()
        {
            // A fresh start prints no exception.
            Assert.DoesNotContain("Exception", Capture(() => Restart("menu")));
            Assert.Equal("Character0", ShownCharacter());
            Assert.Same(CharactersManager.Instance.GetPrototype(0).SkeletonDataAsset, Engine.Find(Character).GetComponent<SkeletonAnimator>().skeletonDataAsset);
            // No cape is equipped at first, so the slot has no children.
            Assert.Equal(0, Engine.Find(Character + "/CapeSlot").transform.childCount);
            Assert.True(Active(Character + "/WeaponSlot/MenuWeapon0(Clone)"));

            Own(Data.CharacterProgress.Data, 2);
            Own(Data.CapeProgress.Data, 1);
            Own(Data.WeaponProgress.Data, 1);
            Own(Data.PetProgress.Data, 1);
            // Each loader is refreshed so the box reflects the progress set above.
            Run("menu " + Character + " CharacterBoxChracterViewLoader RefreshCharacterView", "menu MainMenu/CharacterBox/Loaders MainMenuCapeLoader ViewCurrentCape",
                "menu MainMenu/CharacterBox/Loaders MainMenuWeaponLoader ViewCurrentWeapon", "menu MainMenu/CharacterBox/Loaders MainMenuPetLoader RefreshPet");

            Assert.Equal("Character2", ShownCharacter());
            Assert.True(Active(Character + "/CapeSlot/MenuCape1(Clone)"));
            Assert.True(Active(Character + "/WeaponSlot/MenuWeapon1(Clone)"));
            // The pet is placed at (1.5,0,0).
            Assert.Equal(new Vector3(1.5f, 0, 0), Engine.Find("MenuPet1(Clone)").transform.position);
        }

        [Fact]
        public void TheCharacterFallsToItsSpotSetsTheFinishTriggerAndReappears()
        {
            var animator = Engine.Find(Character).GetComponent<Animator>();
            // Thirty frames in, the character is still falling, between heights 1 and 9, and
            // Finish is not yet set.
            Run("frame 30");
            Assert.InRange(Height(), 1f, 9f);
            Assert.False(animator.GetBool("Finish"));
            // By frame 61 it has landed at 0 and set Finish.
            Run("frame 31");
            Assert.Equal(0f, Height());
            Assert.True(animator.GetBool("Finish"));

            // Clearing Finish first means a later true shows it was set again.
            animator.ResetTrigger("Finish");
            // Reappear sets Start and puts the character back near the top, between 9 and 10.
            Run("menu " + Character + " CharacterAppearing Reappear", "frame");
            Assert.True(animator.GetBool("Start"));
            Assert.InRange(Height(), 9f, 10f);
            Run("frame 60");
            Assert.Equal(0f, Height());
            Assert.True(animator.GetBool("Finish"));
        }

        [Fact]
        public void AClickPreviewsTheItemAndButtonsShowLockedSelectedAndViewing()
        {
            // Waits 61 frames for the landing, then previews character 1 and cape 1.
            Run("frame 61", "call MainMenu/Characters/Item1 CharacterSelectionButton Click", "call MainMenu/Capes/Item1 CapeSelectionButton Click", "frame");

            Assert.Equal("Character1", ShownCharacter());
            // A preview starts the fall again, so the character is high up.
            Assert.InRange(Height(), 9f, 10f);
            Assert.True(Active(Character + "/CapeSlot/MenuCape1(Clone)"));
            // Item0 is owned and selected; Item1 is locked and being viewed.
            Assert.Equal(new[] { false, true, false }, Marks("Characters/Item0"));
            Assert.Equal(new[] { true, false, true }, Marks("Characters/Item1"));
            // Cape 0 shows as locked and unselected, as no cape is owned at first.
            Assert.Equal(new[] { true, false, false }, Marks("Capes/Item0"));
            Assert.Equal(new[] { true, false, true }, Marks("Capes/Item1"));
        }

        [Fact]
        public void TheContextButtonBuysEquipsAndUpgradesToTheLastLevelSavingEachStep()
        {
            var finance = Data.FinanceProgress.Data;
            // The player gets 1000 more gears.
            finance.Add(new GameCost { Currency = GameCurrency.Gear, Value = 1000 });
            Run("call MainMenu/Characters/Item1 CharacterSelectionButton Click");
            Assert.Equal("300", Show("MainMenu/Characters/Context/Buy/Cost"));

            // The first click buys character 1 without equipping it: 500 + 1000 − 300 = 1200
            // gears, with 0 still current.
            Click("Characters");
            Assert.Equal(new PlayerOwnedObject(0, 0), Data.CharacterProgress.Data.CurrentObject);
            Assert.Equal(1200, finance.Gears);
            Assert.True(Active("MainMenu/Characters/Context/Equip"));
            // The second click equips it at level 0.
            Click("Characters");
            Assert.Equal(new PlayerOwnedObject(1, 0), Data.CharacterProgress.Data.CurrentObject);
            Assert.Equal("100", Show("MainMenu/Characters/Context/Upgrade/Cost"));
            // Three more clicks upgrade it to level 2 and stop there: gears drop from 1200 to 900,
            // 300 in all, and the Upgrade button is hidden.
            Click("Characters", 3);
            Assert.Equal(new PlayerOwnedObject(1, 2), Data.CharacterProgress.Data.CurrentObject);
            Assert.Equal(900, finance.Gears);
            Assert.False(Active("MainMenu/Characters/Context/Upgrade"));

            // After a restart the equipped level and the balance are read back from the saved
            // data.
            Restart("menu");
            Assert.Equal(new PlayerOwnedObject(1, 2), Data.CharacterProgress.Data.CurrentObject);
            Assert.Equal(900, Data.FinanceProgress.Data.Gears);
        }

        [Fact]
        public void WithoutEnoughMoneyNothingIsBoughtOrUpgradedAndTheShopIsOffered()
        {
            Run("call MainMenu/Characters/Item2 CharacterSelectionButton Click");
            // Buying character 2 fails: it stays locked, diamonds stay at 10, and a message popup
            // opens.
            Click("Characters");
            Run("frame");
            Assert.False(Data.CharacterProgress.Data.IsObjectUnlocked(2));
            Assert.Equal(10, Data.FinanceProgress.Data.Diamonds);
            Assert.True(Active("ApplicationEntry/MessagePopup"));

            // Spending 450 of the starting 500 gears leaves 50.
            Data.FinanceProgress.Data.Spend(new GameCost { Currency = GameCurrency.Gear, Value = 450 });
            Run("call MainMenu/Characters/Item0 CharacterSelectionButton Click");
            // Clicking owned character 0 with 50 gears neither changes its level nor spends
            // anything.
            Click("Characters");
            Assert.Equal(new PlayerOwnedObject(0, 0), Data.CharacterProgress.Data.CurrentObject);
            Assert.Equal(50, Data.FinanceProgress.Data.Gears);
        }

        [Fact]
        public void DetailPanelsShowNameBonusesLevelAndPowerupDurations()
        {
            Run("call MainMenu/Characters/Item0 CharacterSelectionButton Click");
            Assert.Equal("Character 0", Show("MainMenu/Characters/Detail/Name"));
            // At level 1 of 3 the description lists current bonuses, then the next level's
            // increases.
            Assert.Equal("Current level:\n- Gears bonus: 5.00%\n- Score bonus: 2.00%\nNext level:\n- Gears bonus: +2.50%\n- Score bonus: +2.00%\n- Wind: +1.00 s",
                Show("MainMenu/Characters/Detail/Description"));
            Assert.Equal("Level: 1/3", Show("MainMenu/Characters/Detail/Level"));
            Assert.Equal("8.00s", Show("MainMenu/Characters/Detail/PowerupDuration_2_Fire/Value"));
            Assert.Equal("50,0", Show("MainMenu/Characters/Detail/PowerupDuration_2_Fire/Bar", "RectTransform", "sizeDelta"));

            // Levelling character 0 by 2 reaches level 3 of 3; RefreshContent redraws the panel.
            Data.CharacterProgress.Data.LevelUpObject(0, 2);
            Run("call MainMenu/Characters/Detail CharacterSelectionDetailPanelManager RefreshContent");
            // At the last level the next-level part is replaced by the maximum-level line.
            Assert.EndsWith("Score bonus: 6.00%\nYou've reached maximum level for this character", Show("MainMenu/Characters/Detail/Description"));
            Assert.Equal("Level: 3/3", Show("MainMenu/Characters/Detail/Level"));
            Assert.Equal("6.00s", Show("MainMenu/Characters/Detail/PowerupDuration_0_Wind/Value"));
            Assert.Equal("25,0", Show("MainMenu/Characters/Detail/PowerupDuration_0_Wind/Bar", "RectTransform", "sizeDelta"));

            Run("call MainMenu/Capes/Item0 CapeSelectionButton Click");
            Assert.Equal("Cape 0", Show("MainMenu/Capes/Detail/Name"));
            // Cape 0 at level 1 of 2 shows +1 extra life and +2 for the next level.
            Assert.Equal("Extra lives +1\nNext level:\nExtra lives +2", Show("MainMenu/Capes/Detail/Description"));
            Assert.Equal("Level: 1/2", Show("MainMenu/Capes/Detail/Level"));
            // Three clicks take cape 0 to its last level, level 2 of 2.
            Click("Capes", 3);
            Assert.Equal("Extra lives +2\nYou've reached maximum level", Show("MainMenu/Capes/Detail/Description"));
            Assert.Equal("Level: 2/2", Show("MainMenu/Capes/Detail/Level"));
        }

        [Fact]
        public void TheRunWearsTheEquippedCapeAndWeaponWithTheirBuffsShowsThePortraitAndUsesTheWeaponSkill()
        {
            // Pressing Ability in a run with no equipment logs no exception.
            Assert.DoesNotContain("Exception", Run("scene gameplay", "frame", "call GameplayEntry/Model MainInputModel DispatchStateChange Ability Down"));
            Own(Data.CharacterProgress.Data, 1);
            Own(Data.CapeProgress.Data, 0);
            Own(Data.WeaponProgress.Data, 0, 1);
            // The scene is loaded again so the run picks up the equipment set just above.
            Run("scene gameplay", "frame");

            var entry = GameplayEntry.Instance;
            Assert.NotNull(Engine.Find("GameplayEntry/Player/CapeSlot/Cape0(Clone)"));
            Assert.NotNull(Engine.Find("GameplayEntry/Player/WeaponSlot/Weapon0(Clone)"));
            // Cape 0 at its first level gives the one extra life its panel shows.
            Assert.Equal(1, entry.Model.Player.Health.ExtraLives);
            Assert.Equal(1.5f, entry.Model.BuffCollection.GetBuffValue(BuffProperty.ImmortalTimeAfterRevive));
            Assert.Equal("Portrait1", Show("GameplayEntry/UI/Portrait", "Image", "sprite"));

            // The weapon is filled directly, so pressing Ability starts its skill.
            entry.Model.Weapon.FillProgress = 1;
            Run("call GameplayEntry/Model MainInputModel DispatchStateChange Ability Down");
            // Exactly one instantiated skill is awake, in its Start phase with 4 s remaining.
            var skill = Assert.Single(entry.Service.SkillManager.GetAllInstantiatedSkills(), s => s.CurrentPhase != SkillPhase.Sleep);
            Assert.Equal(SkillPhase.Start, skill.CurrentPhase);
            Assert.Equal(4f, skill.RemainTime);
            // Using the skill leaves the weapon not ready.
            Assert.False(entry.Model.Weapon.ReadyToUse);
        }
    }
}
