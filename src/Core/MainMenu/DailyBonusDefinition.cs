using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    /// <summary>
    /// The reward of each day of the daily bonus streak, loaded from Resources on first use.
    /// </summary>
    [CreateAssetMenu(fileName = "DailyBonusDefinition", menuName = "GALDETRO/DailyBonusDefinition")]
    public class DailyBonusDefinition : ScriptableObjectSingleton<DailyBonusDefinition>
    {
        [SerializeField]
        private List<GameCost> rewards = new List<GameCost>();

        public GameCost GetRewardForDay(int day)
        {
            return rewards[day];
        }
    }
}
