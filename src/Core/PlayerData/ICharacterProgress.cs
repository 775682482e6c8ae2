using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Owned characters and the equipped one, saved to a file.
    /// </summary>
    public interface ICharacterProgress : IWritableData<PlayerOwnedObjectProgressData>
    {
    }
}
