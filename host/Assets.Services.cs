// The gameplay services' assets: the powerups with their skills, the revival configuration, the
// demo skills, and the powerup road element.
using System.Collections.Generic;
using GALDETRO.Core;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Test;
using UnityEngine;

namespace Host
{
    public static partial class Assets
    {
        /// <summary>
        /// Segment 0 places this id at x 5, apart from ids 0, 1, 2 and 4, which are built
        /// elsewhere.
        /// </summary>
        public const int PowerupElementId = 9;

        private static void Services()
        {
            var powerups = ScriptableObject.CreateInstance<PowerupsManager>();
            var list = new List<PowerupsManager.Powerup>();
            // There are five powerups, each with its own skill prefab. Base durations run from 4
            // for Powerup 0 to 8 for Powerup 4.
            for (var i = 0; i < 5; i++)
                list.Add(new PowerupsManager.Powerup { skill = Add<SimpleSkillMonoBehavior>(Prefab("Skills/Powerup " + i)), baseDuration = 4 + i });
            Commands.SetMember(powerups, "powerups", list);
            Engine.RegisterAsset(Data + "PowerupsManager", powerups);

            var revival = ScriptableObject.CreateInstance<RevivalConfiguration>();
            // Reviving with the character costs 100 gears, then 300 gears.
            Commands.SetMember(revival, "usingCharacterCost", new List<GameCost> { new GameCost { Currency = GameCurrency.Gear, Value = 100 }, new GameCost { Currency = GameCurrency.Gear, Value = 300 } });
            Engine.RegisterAsset(Data + "RevivalConfiguration", revival);

            Add<SimpleSkillMonoBehavior>(Prefab("Skills/SimpleSkill"));
            Add<DemoSkillGameObject>(Prefab("Skills/DemoSkillGameObject"));
            Engine.RegisterAsset("Skills/DemoSkill", ScriptableObject.CreateInstance<DemoSkill>());

            var powerup = RoadElement(PowerupElementId, new Vector2(1, 1));
            // One hit event gets two listeners: Activate is added first, then GoBackToPool, so the
            // powerup activates before it is pooled.
            var trigger = Commands.GetMember(Add<HitPlayerTriggerRE>(powerup), "onHitPlayerEvent");
            Commands.AddListener(trigger, Add<PowerupActivatorRE>(powerup), "Activate", null);
            Commands.AddListener(trigger, powerup.GetComponent<RoadElementModel>(), "GoBackToPool", null);
        }
    }
}
