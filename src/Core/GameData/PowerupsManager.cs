using System;
using System.Collections.Generic;
using GALDETRO.Core.Gameplay.Skill;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The powerups of the game by id: the skill each runs and its base duration. Loaded from
    /// Resources on first use.
    /// </summary>
    [CreateAssetMenu(fileName = "PowerupsManager", menuName = "GALDETRO/PowerupsManager")]
    public class PowerupsManager : ScriptableObject
    {
        [Serializable]
        public class Powerup
        {
            public UnityEngine.Object skill;
            public float baseDuration = 5;
        }

        [SerializeField]
        private List<Powerup> powerups = new List<Powerup>();

        private const string assetName = "PowerupsManager";

        private static PowerupsManager instance = null;

        public static PowerupsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<PowerupsManager>(ApplicationConstances.ApplicationDataResourcePath + "/" + assetName);

                    if (instance == null)
                    {
                        instance = CreateInstance<PowerupsManager>();
                    }
                }

                return instance;
            }
        }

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
