using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// The daily bonus streak, saved to a file.
    /// </summary>
    public interface IDailyBonusProgress : IWritableData<DailyBonusProgressData>
    {
    }
}
