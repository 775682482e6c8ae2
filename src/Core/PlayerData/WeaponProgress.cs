/*
 * Unity asset that holds the weapon list as PlayerOwnedObjectProgressData, the same data type
 * PetProgress uses.
 */
using System.Xml.Serialization;
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "WeaponProgress", menuName = "GALDETRO/PlayerData/WeaponProgress")]
    public class WeaponProgress : WritableScriptableObject<PlayerOwnedObjectProgressData>, IWeaponProgress
    {

    }
} 
