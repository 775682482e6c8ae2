using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    /// <summary>
    /// The reward of each day of the daily bonus streak, loaded from Resources on first use.
    /// </summary>
    [CreateAssetMenu(fileName = "DailyBonusDefinition", menuName = "GALDETRO/DailyBonusDefinition")]
    public class DailyBonusDefinition : ScriptableObject
    {
        [SerializeField]
        private List<GameCost> rewards = new List<GameCost>();

        private const string assetName = "DailyBonusDefinition";

        private static DailyBonusDefinition instance = null;

        public static DailyBonusDefinition Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<DailyBonusDefinition>(ApplicationConstances.ApplicationDataResourcePath + "/" + assetName);

                    if (instance == null)
                    {
                        instance = CreateInstance<DailyBonusDefinition>();
                    }
                }

                return instance;
            }
        }

        public GameCost GetRewardForDay(int day)
        {
            return rewards[day];
        }
    }
}
