using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// How many times a run can be revived, and the cost of each revive. Loaded from Resources on
    /// first use.
    /// </summary>
    [CreateAssetMenu(fileName = "RevivalConfiguration", menuName = "GALDETRO/RevivalConfiguration")]
    public class RevivalConfiguration : ScriptableObjectSingleton<RevivalConfiguration>
    {
        [SerializeField]
        private int maxNumberOfRevival = 2;

        [SerializeField]
        private List<GameCost> usingCharacterCost = new List<GameCost>();

        public int MaxNumberOfRevival
        {
            get { return maxNumberOfRevival; }
        }

        public List<GameCost> UsingCharacterCost
        {
            get { return usingCharacterCost; }
        }
    }
}
