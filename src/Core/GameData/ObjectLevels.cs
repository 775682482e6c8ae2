/*
 * Wraps a serialized list of level records. Every accessor indexes the list directly, so a level
 * outside 0 to LevelsCount - 1 throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The levels of an item, from level 0.
    /// </summary>
    [Serializable]
    public class ObjectLevels<TLevelInfo> : IObjectLevels where TLevelInfo : IDescribedLevelInfo
    {
        [SerializeField]
        private List<TLevelInfo> levels = new List<TLevelInfo>();

        public int LevelsCount
        {
            get { return levels.Count; }
        }

        public TLevelInfo GetLevelInfo(int level)
        {
            return levels[level];
        }

        /// <summary>
        /// Returns the same record typed as ILevelInfo, so code that holds only IObjectLevels can
        /// read it.
        /// </summary>
        ILevelInfo IObjectLevels.GetLevelInfo(int level)
        {
            return levels[level];
        }

        public string[] GetSkillsDescription(int level)
        {
            return levels[level].SkillsDescription;
        }
    }
}
