/*
 * Unity asset that holds the pet list as PlayerOwnedObjectProgressData, the same data type
 * WeaponProgress uses.
 */
using System.Xml.Serialization;
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "PetProgress", menuName = "GALDETRO/PlayerData/PetProgress")]
    public class PetProgress : WritableScriptableObject<PlayerOwnedObjectProgressData>, IPetProgress
    {

    }
}
