/*
 * Keeps one level per achievement id in a serialized list and grows the list on demand.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public class AchievementProgressData
    {
        [SerializeField]
        private List<int> achievementsLevels = new List<int>();

        #region Public properties

        public int[] AchievementsLevels
        {
            get
            {
                // Returns a copy, so changes to the array do not affect the stored levels.
                return achievementsLevels.ToArray();
            }
        }

        #endregion Public properties

        // Public methods
        #region Public methods

        public void LevelUp(int achievementId)
        {
            // An achievement not reached yet starts at level 0.
            while (achievementsLevels.Count <= achievementId)
            {
                achievementsLevels.Add(0);
            }
            // For example, LevelUp(3) on an empty list pads it to [0,0,0,0] and yields [0,0,0,1];
            // a negative id throws.
            achievementsLevels[achievementId]++;
        }

        #endregion Public methods
    }
}
