using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Owned capes and the equipped one, saved to a file.
    /// </summary>
    public interface ICapeProgress : IWritableData<PlayerOwnedObjectProgressData>
    {
    }
}
