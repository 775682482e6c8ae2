using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Owned pets and the equipped one, saved to a file.
    /// </summary>
    public interface IPetProgress : IWritableData<PlayerOwnedObjectProgressData>
    {
    }
}
