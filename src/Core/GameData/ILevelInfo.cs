/*
 * Contract for the data of one level, which exposes the cost of that level.
 */
namespace GALDETRO.Core.GameData
{
    public interface ILevelInfo {
        GameCost Cost { get; }
    }
}
