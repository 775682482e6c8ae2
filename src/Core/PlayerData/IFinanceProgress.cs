using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// The player's wallet, saved to a file.
    /// </summary>
    public interface IFinanceProgress : IWritableData<FinanceProgressData>
    {
    }
}
