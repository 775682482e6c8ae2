using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Lifetime gameplay statistics, saved to a file.
    /// </summary>
    public interface IGameplayStatisticsProgress : IWritableData<GameplayStatisticsData>
    {
    }
}
