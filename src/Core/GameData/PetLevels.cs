using System;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The levels of a pet, each with its buffs.
    /// </summary>
    [Serializable]
    public class PetLevels : ObjectLevels<BuffLevelInfo>, IPetLevels
    {
        public IPetLevelInfo GetPetLevelInfo(int level)
        {
            return GetLevelInfo(level);
        }
    }
}
