// Creates the assets that Unity would load from its asset files, with their inspector values,
// registered under their Resources paths.
using System.Collections.Generic;
using GALDETRO.Core;
using GALDETRO.Core.Collision;
using GALDETRO.Core.MainMenu;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace Host
{
    public static partial class Assets
    {
        /// <summary>
        /// This is the prefix for the game data assets: the application data resource path with a
        /// trailing slash.
        /// </summary>
        private static readonly string Data = ApplicationConstances.ApplicationDataResourcePath + "/";

        /// <summary>
        /// Order matters here. Road registers element 0 before Background loads it, and GreenPower
        /// registers the bullet prefab before GameData's weapon skills load it.
        /// </summary>
        public static void Register()
        {
            // Collision layers, player data and the daily bonus are built by functions and
            // registered here, while the other groups register their own assets.
            Engine.RegisterAsset(Data + "SimpleCollisionLayers", CollisionLayers());
            Engine.RegisterAsset(Data + "PlayerDataManager_ASSET", PlayerData());
            Engine.RegisterAsset(Data + "DailyBonusDefinition", DailyBonus());
            Road();
            Services();
            Background();
            GreenPower();
            GameData();
            // The arguments are id, title, progress text, criterion, required value, character id,
            // single game flag, reward currency and amount. Only ScoreWithCharacter1 passes a
            // character id other than -1, and only RunDistance sets the single game flag.
            Quest("CollectGears", "Collect {0} gears", "Gears collected: {0}", QuestCriterion.CollectGears, 100, -1, false, GameCurrency.Gear, 50);
            Quest("RunDistance", "Run {0} m in one game", "Distance: {0}", QuestCriterion.RunDistance, 500, -1, true, GameCurrency.Diamond, 5);
            Quest("ScoreWithCharacter1", "Score {0} with character 1", "Score: {0}", QuestCriterion.Score, 1000, 1, false, GameCurrency.Gear, 100);
            Quest("GetPet", "Get a pet", "Pets: {0}", QuestCriterion.GetPet, 1, -1, false, GameCurrency.Diamond, 2);
            Quest("GetEquipments", "Get {0} equipments", "Equipments: {0}", QuestCriterion.GetEquiqments, 2, -1, false, GameCurrency.Gear, 200);
            Quest("Jump", "Jump {0} times", "Jumps: {0}", QuestCriterion.PerformJump, 20, -1, false, GameCurrency.Gear, 50);
            Quest("Dive", "Dive {0} times", "Dives: {0}", QuestCriterion.PerformDive, 20, -1, false, GameCurrency.Gear, 50);
            Quest("UseSaveMe", "Save yourself {0} times", "Saves: {0}", QuestCriterion.UseSaveMe, 3, -1, false, GameCurrency.Diamond, 2);
        }

        /// <summary>Quests are registered under "Quests/NAME"; their saved state goes to the file "QuestNAME".</summary>
        private static void Quest(string name, string questName, string description, QuestCriterion criterion, float required, int characterId, bool singleGame, GameCurrency currency, float reward)
        {
            var quest = ScriptableObject.CreateInstance<QuestScriptableObject>();
            // The asset is named "Quest" plus the id, as in "QuestJump".
            quest.name = "Quest" + name;
            Commands.SetMember(quest, "questName", questName);
            Commands.SetMember(quest, "description", description);
            // The icon is a blank sprite named after the id.
            Commands.SetMember(quest, "questIcon", new Sprite { name = name });
            Commands.SetMember(quest, "criterion", criterion);
            Commands.SetMember(quest, "requiredCriterionValue", required);
            Commands.SetMember(quest, "context.characterId", characterId);
            Commands.SetMember(quest, "context.singleGame", singleGame);
            Commands.SetMember(quest, "reward", new GameCost { Currency = currency, Value = reward });
            // OnValidate runs after every field is set, so it sees the final values.
            quest.OnValidate();
            Engine.RegisterAsset("Quests/" + name, quest);
        }

        /// <summary>Layers 0-2 are the ones the game reacts to; the player and green power collide with road elements.</summary>
        private static SimpleCollisionLayerManager CollisionLayers()
        {
            var layers = ScriptableObject.CreateInstance<SimpleCollisionLayerManager>();
            layers.SetLayerName(0, "Player");
            layers.SetLayerName(1, "GreenPower");
            layers.SetLayerName(2, "RoadElement");
            // Every pair among layers 0 to 3 is cleared first. Then only player with road element
            // and green power with road element are turned on, and layer 3 stays unnamed with no
            // interactions.
            for (var i = 0; i < 4; i++)
                for (var j = 0; j < 4; j++)
                    layers.SetInteraction(i, j, false);
            layers.SetInteraction(0, 2, true);
            layers.SetInteraction(1, 2, true);
            return layers;
        }

        /// <summary>The progress assets with their default data: a starting wallet, character 0 and weapon 0 owned and equipped, nothing else equipped.</summary>
        private static PlayerDataManager PlayerData()
        {
            var manager = ScriptableObject.CreateInstance<PlayerDataManager>();
            var character = Progress<CharacterProgress>(manager, "characterProgress");
            // Character 0 and weapon 0 are the unlocked objects in the default data.
            Commands.SetMember(character, "defaultData.unlockedObjects", new List<PlayerOwnedObject> { new PlayerOwnedObject(0, 0) });
            Commands.SetMember(Progress<WeaponProgress>(manager, "weaponProgress"), "defaultData.unlockedObjects", new List<PlayerOwnedObject> { new PlayerOwnedObject(0, 0) });
            foreach (var owned in new ScriptableObject[] { Progress<PetProgress>(manager, "petProgress"), Progress<CapeProgress>(manager, "capeProgress") })
                Commands.SetMember(owned, "defaultData.currentObjectIdInList", -1);
            var finance = Progress<FinanceProgress>(manager, "financeProgress");
            // The starting wallet holds 500 gears, 10 diamonds and 5 energy.
            Commands.SetMember(finance, "defaultData.gears", 500f);
            Commands.SetMember(finance, "defaultData.diamonds", 10f);
            Commands.SetMember(finance, "defaultData.energy", 5f);
            // The remaining progress objects keep their defaults, but they are created so each
            // manager field holds an instance.
            Progress<GameplayStatisticsProgress>(manager, "gameplayStatisticsProgress");
            Progress<AchievementProgress>(manager, "achievementProgress");
            Progress<DailyQuestProgress>(manager, "dailyQuestProgress");
            Progress<GameSetting>(manager, "gameSetting");
            Progress<DailyBonusProgress>(manager, "dailyBonusProgress");
            return manager;
        }

        private static T Progress<T>(PlayerDataManager manager, string field) where T : ScriptableObject
        {
            // Each progress object is stored in the named manager field and returned for further
            // setup.
            var progress = ScriptableObject.CreateInstance<T>();
            Commands.SetMember(manager, field, progress);
            return progress;
        }

        private static DailyBonusDefinition DailyBonus()
        {
            var definition = ScriptableObject.CreateInstance<DailyBonusDefinition>();
            var rewards = new List<GameCost>();
            // There are five rewards in order: 100, 200, 300 and 400 gears, then 5 diamonds.
            foreach (var gears in new[] { 100, 200, 300, 400 })
                rewards.Add(new GameCost { Currency = GameCurrency.Gear, Value = gears });
            rewards.Add(new GameCost { Currency = GameCurrency.Diamond, Value = 5 });
            Commands.SetMember(definition, "rewards", rewards);
            return definition;
        }
    }
}
