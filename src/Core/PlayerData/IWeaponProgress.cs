using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Owned weapons and the equipped one, saved to a file.
    /// </summary>
    public interface IWeaponProgress : IWritableData<PlayerOwnedObjectProgressData>
    {
    }
}
