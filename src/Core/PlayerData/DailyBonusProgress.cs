/*
 * Asset wrapping DailyBonusProgressData, creatable from the GALDETRO PlayerData menu with a
 * default file name.
 */
using GALDETRO.Core.Architecture.WritableData;

using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "DailyBonusProgress", menuName = "GALDETRO/PlayerData/DailyBonusProgress")]
    public class DailyBonusProgress : WritableScriptableObject<DailyBonusProgressData>, IDailyBonusProgress
    {
    }
}
