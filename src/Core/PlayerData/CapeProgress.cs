/*
 * Asset wrapping PlayerOwnedObjectProgressData for capes, creatable from the GALDETRO PlayerData
 * menu.
 */
using GALDETRO.Core.Architecture.WritableData;

using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "CapeProgress", menuName = "GALDETRO/PlayerData/CapeProgress")]
    public class CapeProgress : WritableScriptableObject<PlayerOwnedObjectProgressData>, ICapeProgress
    {
    }
}
