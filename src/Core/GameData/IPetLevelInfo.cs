/*
 * Pet level info that adds the buffs granted at that level to the inherited cost.
 */
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.GameData
{
    public interface IPetLevelInfo : ILevelInfo
    {
        Buff[] Buffs { get; }
    }
}
