using System;
using GALDETRO.Core.Gameplay;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// One level of a cape or a pet: its cost, the buffs it gives in the run and their
    /// description.
    /// </summary>
    [Serializable]
    public class BuffLevelInfo : IPetLevelInfo, IDescribedLevelInfo
    {
        [SerializeField]
        private GameCost cost;

        [SerializeField]
        private Buff[] buffs;

        [SerializeField]
        private string[] skillsDescription;

        public GameCost Cost
        {
            get { return cost; }
        }

        public Buff[] Buffs
        {
            get { return buffs; }
        }

        public string[] SkillsDescription
        {
            get { return skillsDescription; }
        }
    }
}
