// The game content managers: characters, capes, weapons and pets with their levels, buffs and
// costs, and the prefabs they name (blank art).
using System;
using System.Collections.Generic;
using GALDETRO.Core;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.MainMenu.HelperComponent;
using Spine.Unity;
using UnityEngine;

namespace Host
{
    public static partial class Assets
    {
        /// <summary>
        /// One manager asset is built per item kind. The length of each cost array sets how many
        /// prototypes that kind gets: three characters, two capes, two weapons and two pets. All
        /// prototypes of one kind are given the same level list.
        /// </summary>
        private static void GameData()
        {
            // Each level is given as cost, final coins bonus, final score bonus, wind powerup
            // duration and fire powerup duration. Level 2, for example, costs 200 gears and sets
            // the fire duration to 10.
            var characterLevels = new List<CharacterLevelInfo> { CharacterLevel(0, 0.05f, 0.02f, 5, 8), CharacterLevel(100, 0.075f, 0.04f, 6, 8), CharacterLevel(200, 0.1f, 0.06f, 6, 10) };
            // Item i gets costs[i], so character 0 costs 0 gears, character 1 costs 300 gears and
            // character 2 costs 20 diamonds. The index also names the item and its art, as in
            // "Character 2" and "Portrait2".
            Manager<CharactersManager, CharacterPrototype>(new[] { Cost(0), Cost(300), Cost(20, GameCurrency.Diamond) }, i => New<CharacterPrototype>(
                "name", "Character " + i, "portrait", new Sprite { name = "Portrait" + i },
                "animatorController", new RuntimeAnimatorController { name = "Character" + i },
                "skeletonDataAsset", ScriptableObject.CreateInstance<SkeletonDataAsset>(),
                "levels.levels", characterLevels));

            var capeLevels = new List<BuffLevelInfo> { BuffLevel(0, BuffProperty.ExtraLives, 1, "Extra lives +1"), BuffLevel(150, BuffProperty.ExtraLives, 2, "Extra lives +2") };
            // The in-game cape gets a CapePositionSetter whose capeRootPosition is the cape
            // prefab's own transform. The menu cape is a bare prefab.
            Manager<CapesManager, CapePrototype>(new[] { Cost(100), Cost(5, GameCurrency.Diamond) }, i => New<CapePrototype>(
                "name", "Cape " + i, "levels.levels", capeLevels,
                "capeObject", Prefab("Cape" + i, typeof(CapePositionSetter), "capeRootPosition"), "capeMainMenuObject", Prefab("MenuCape" + i)));

            var weaponLevels = new List<WeaponLevelInfo> { WeaponLevel(0, 3, 1), WeaponLevel(150, 4, 1.5f) };
            // WeaponSkill loads the FireCore bullet by its path, so GreenPower must have
            // registered it first, and Register calls GreenPower earlier.
            Manager<WeaponsManager, WeaponPrototype>(new[] { Cost(200), Cost(8, GameCurrency.Diamond) }, i => New<WeaponPrototype>(
                "name", "Weapon " + i, "levels.levels", weaponLevels,
                "weaponObject", Prefab("Weapon" + i, typeof(WeaponPositionSetter), "weaponRootPosition"),
                "weaponMainMenuObject", Prefab("MenuWeapon" + i, typeof(MainMenuWeaponPositionSetter), "weaponRootPosition"),
                "skillObject", WeaponSkill(i)));

            // Pets have a single level at cost 0 that raises gold coin value by 1.
            var petLevels = new List<BuffLevelInfo> { BuffLevel(0, BuffProperty.GoldCoinValue, 1, "Gold coins +1") };
            // Prefab adds the Pet component, and GetComponent fetches it back because this field
            // takes the Pet rather than its GameObject.
            Manager<PetsManager, PetPrototype>(new[] { Cost(100), Cost(5, GameCurrency.Diamond) }, i => New<PetPrototype>(
                "name", "Pet " + i, "levels.levels", petLevels, "petMainMenuObject", Prefab("MenuPet" + i, typeof(Pet)).GetComponent<Pet>()));
        }

        /// <summary>A manager asset whose item i costs costs[i].</summary>
        private static void Manager<T, TPrototype>(GameCost[] costs, Func<int, TPrototype> item) where T : ObjectsManager<T, TPrototype> where TPrototype : IObjectPrototype
        {
            var prototypes = new List<TPrototype>();
            for (var i = 0; i < costs.Length; i++)
            {
                // The cost is written after the factory runs, so it overrides any cost the factory
                // set.
                prototypes.Add(item(i));
                Commands.SetMember(prototypes[i], "cost", costs[i]);
            }
            var manager = ScriptableObject.CreateInstance<T>();
            Commands.SetMember(manager, "prototypes", prototypes);
            // The manager is registered under the data path plus its type name, such as
            // "CharactersManager".
            Engine.RegisterAsset(Data + typeof(T).Name, manager);
        }

        private static CharacterLevelInfo CharacterLevel(float cost, float gearsBonus, float scoreBonus, float wind, float fire)
        {
            // Characters list no skill descriptions, only the two passive bonuses and the two
            // powerup durations.
            return New<CharacterLevelInfo>("cost", Cost(cost), "skillsDescription", new string[0],
                "notPowerupBuffs", new[] { new Buff(BuffProperty.FinalCoinsBonus, gearsBonus), new Buff(BuffProperty.FinalScoreBonus, scoreBonus) },
                "powerupBuffs", new[] { new Buff(BuffProperty.PowerupDuration_0_Wind, wind), new Buff(BuffProperty.PowerupDuration_2_Fire, fire) });
        }

        private static BuffLevelInfo BuffLevel(float cost, BuffProperty property, float value, string description)
        {
            // Each level holds one buff, and its description is the only entry.
            return New<BuffLevelInfo>("cost", Cost(cost), "buffs", new[] { new Buff(property, value) }, "skillsDescription", new[] { description });
        }

        private static WeaponLevelInfo WeaponLevel(float cost, float effectTime, float immortalTimeAfterRevive)
        {
            // The description is built from the time, so an effectTime of 3 reads "Skill time 3
            // s".
            return New<WeaponLevelInfo>("cost", Cost(cost), "effectTime", effectTime, "immortalTimeAfterRevive", immortalTimeAfterRevive,
                "skillsDescription", new[] { "Skill time " + effectTime + " s" });
        }

        /// <summary>
        /// Costs default to gears, so diamond prices pass the currency.
        /// </summary>
        private static GameCost Cost(float value, GameCurrency currency = GameCurrency.Gear)
        {
            return new GameCost { Currency = currency, Value = value };
        }

        /// <summary>A serialized object with its inspector values, given as name, value pairs.</summary>
        private static T New<T>(params object[] values)
        {
            // The true argument lets a non-public parameterless constructor be used.
            var target = Activator.CreateInstance(typeof(T), true);
            // This runs before the pairs are set, because a dotted name such as "levels.levels"
            // first reads the nested object and then writes into it.
            Engine.CreateSerializedFields(target);
            // Values come as name, value pairs, so the loop steps by two and each even entry must
            // be a member path string.
            for (var i = 0; i < values.Length; i += 2)
                Commands.SetMember(target, (string)values[i], values[i + 1]);
            return (T)target;
        }

        /// <summary>A prefab, with a component whose field (if named) points at the prefab's own transform.</summary>
        private static GameObject Prefab(string name, Type component = null, string ownTransformField = null)
        {
            // Names are resolved under "Prefabs/", so "Cape0" registers "Prefabs/Cape0".
            var go = Prefab("Prefabs/" + name);
            if (component != null)
            {
                // The component is added only when one is given, and its own-transform field is
                // set only when that field is named too.
                var added = go.AddComponent(component);
                if (ownTransformField != null)
                    Commands.SetMember(added, ownTransformField, go.transform);
            }
            return go;
        }
    }
}
