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
    public static class Assets
    {
        private static readonly string Data = ApplicationConstances.ApplicationDataResourcePath + "/";

        public static void Register()
        {
            Engine.RegisterAsset(Data + "SimpleCollisionLayers", CollisionLayers());
            Engine.RegisterAsset(Data + "PlayerDataManager_ASSET", PlayerData());
            Engine.RegisterAsset(Data + "DailyBonusDefinition", DailyBonus());
        }

        /// <summary>Layers 0-2 are the ones the game reacts to; the player and green power collide with road elements.</summary>
        private static SimpleCollisionLayerManager CollisionLayers()
        {
            var layers = ScriptableObject.CreateInstance<SimpleCollisionLayerManager>();
            layers.SetLayerName(0, "Player");
            layers.SetLayerName(1, "GreenPower");
            layers.SetLayerName(2, "RoadElement");
            for (var i = 0; i < 4; i++)
                for (var j = 0; j < 4; j++)
                    layers.SetInteraction(i, j, false);
            layers.SetInteraction(0, 2, true);
            layers.SetInteraction(1, 2, true);
            return layers;
        }

        /// <summary>The progress assets with their default data: a starting wallet, character 0 owned and equipped, nothing else equipped.</summary>
        private static PlayerDataManager PlayerData()
        {
            var manager = ScriptableObject.CreateInstance<PlayerDataManager>();
            var character = Progress<CharacterProgress>(manager, "characterProgress");
            Commands.SetMember(character, "defaultData.unlockedObjects", new List<PlayerOwnedObject> { new PlayerOwnedObject(0, 0) });
            foreach (var owned in new[] { "petProgress", "weaponProgress", "capeProgress" })
                Commands.SetMember(Progress<ScriptableObject>(manager, owned), "defaultData.currentObjectIdInList", -1);
            var finance = Progress<FinanceProgress>(manager, "financeProgress");
            Commands.SetMember(finance, "defaultData.gears", 500f);
            Commands.SetMember(finance, "defaultData.diamonds", 10f);
            Commands.SetMember(finance, "defaultData.energy", 5f);
            foreach (var other in new[] { "gameplayStatisticsProgress", "achievementProgress", "dailyQuestProgress", "gameSetting", "dailyBonusProgress" })
                Progress<ScriptableObject>(manager, other);
            return manager;
        }

        private static T Progress<T>(PlayerDataManager manager, string field) where T : ScriptableObject
        {
            var type = typeof(PlayerDataManager).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).FieldType;
            var progress = ScriptableObject.CreateInstance(type);
            Commands.SetMember(manager, field, progress);
            return (T)progress;
        }

        private static DailyBonusDefinition DailyBonus()
        {
            var definition = ScriptableObject.CreateInstance<DailyBonusDefinition>();
            var rewards = new List<GameCost>();
            foreach (var gears in new[] { 100, 200, 300, 400 })
                rewards.Add(new GameCost { Currency = GameCurrency.Gear, Value = gears });
            rewards.Add(new GameCost { Currency = GameCurrency.Diamond, Value = 5 });
            Commands.SetMember(definition, "rewards", rewards);
            return definition;
        }
    }
}
