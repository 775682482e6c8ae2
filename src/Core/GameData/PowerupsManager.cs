using System;
using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Skill;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The powerups of the game by id: the skill each runs and its base duration. Loaded from
    /// Resources on first use.
    /// </summary>
    [CreateAssetMenu(fileName = "PowerupsManager", menuName = "GALDETRO/PowerupsManager")]
    public class PowerupsManager : ScriptableObjectSingleton<PowerupsManager>
    {
        [Serializable]
        public class Powerup
        {
            public UnityEngine.Object skill;
            public float baseDuration = 5;
        }

        [SerializeField]
        private List<Powerup> powerups = new List<Powerup>();

        public int PowerupsCount
        {
            get { return powerups.Count; }
        }

        public float GetBaseDuration(int powerupId)
        {
            return powerups[powerupId].baseDuration;
        }

        public ISkill GetSkill(int powerupId)
        {
            return powerups[powerupId].skill as ISkill;
        }
    }
}
