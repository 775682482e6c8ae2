using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Achievement levels, saved to a file.
    /// </summary>
    public interface IAchievementProgress : IWritableData<AchievementProgressData>
    {
    }
}
