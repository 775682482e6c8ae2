using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// The daily quest day, saved to a file.
    /// </summary>
    public interface IDailyQuestProgress : IWritableData<DailyQuestProgressData>
    {
    }
}
