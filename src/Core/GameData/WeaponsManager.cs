using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The weapons the player can own.
    /// </summary>
    [CreateAssetMenu(fileName = "WeaponsManager", menuName = "GALDETRO/WeaponsManager")]
    public class WeaponsManager : ObjectsManager<WeaponsManager, WeaponPrototype>
    {
        public WeaponPrototype GetWeaponPrototype(int weaponId)
        {
            return GetPrototype(weaponId);
        }
    }
}
