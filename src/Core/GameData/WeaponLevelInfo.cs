using System;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// One level of a weapon: its cost, how long its skill lasts, how long the player cannot be
    /// hurt after a revive, and their description.
    /// </summary>
    [Serializable]
    public class WeaponLevelInfo : IDescribedLevelInfo
    {
        [SerializeField]
        private GameCost cost;

        [SerializeField]
        private float effectTime;

        [SerializeField]
        private float immortalTimeAfterRevive;

        [SerializeField]
        private string[] skillsDescription;

        public GameCost Cost
        {
            get { return cost; }
        }

        public float EffectTime
        {
            get { return effectTime; }
        }

        public float ImmortalTimeAfterRevive
        {
            get { return immortalTimeAfterRevive; }
        }

        public string[] SkillsDescription
        {
            get { return skillsDescription; }
        }
    }
}
