using System;

namespace GALDETRO.Core
{
    /// <summary>
    /// The saved state of a quest.
    /// </summary>
    [Serializable]
    public class QuestData
    {
        public float criterionValue;
        public bool rewardedFlag;
    }
}
