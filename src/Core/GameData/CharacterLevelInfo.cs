using System;
using GALDETRO.Core.Gameplay;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// One level of a character: its cost, its bonuses, the powerup durations it gives and their
    /// description.
    /// </summary>
    [Serializable]
    public struct CharacterLevelInfo : IDescribedLevelInfo
    {
        [SerializeField]
        private GameCost cost;

        [SerializeField]
        private Buff[] notPowerupBuffs;

        [SerializeField]
        private Buff[] powerupBuffs;

        [SerializeField]
        private string[] skillsDescription;

        public GameCost Cost
        {
            get { return cost; }
        }

        public string[] SkillsDescription
        {
            get { return skillsDescription; }
        }

        public float GetNotPowerupBuffValue(BuffProperty property)
        {
            return GetBuffValue(notPowerupBuffs, property);
        }

        public float GetPowerupBuffValue(BuffProperty property)
        {
            return GetBuffValue(powerupBuffs, property);
        }

        /// <summary>
        /// The first powerup that lasts longer at the next level, and by how many seconds; an
        /// empty name and 0 if none does. "PowerupDuration_2_Fire" is named "Fire".
        /// </summary>
        public void FindIncreasingPowerup(CharacterLevelInfo nextLevel, out string powerupName, out float increase)
        {
            foreach (var buff in nextLevel.powerupBuffs)
            {
                increase = buff.Value - GetPowerupBuffValue(buff.Property);
                if (increase > 0)
                {
                    var propertyName = buff.Property.ToString();
                    powerupName = propertyName.Substring(propertyName.LastIndexOf('_') + 1);
                    return;
                }
            }

            powerupName = string.Empty;
            increase = 0;
        }

        private static float GetBuffValue(Buff[] buffs, BuffProperty property)
        {
            float value = 0;
            foreach (var buff in buffs)
            {
                if (buff.Property == property)
                {
                    value += buff.Value;
                }
            }
            return value;
        }
    }
}
