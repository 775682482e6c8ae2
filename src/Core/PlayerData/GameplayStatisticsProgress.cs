/*
 * Unity asset that wraps GameplayStatisticsData and adds nothing to the WritableScriptableObject
 * base beyond the IGameplayStatisticsProgress interface.
 */
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "GameplayStatisticsProgress", menuName = "GALDETRO/PlayerData/GameplayStatisticsProgress")]
    public class GameplayStatisticsProgress : WritableScriptableObject<GameplayStatisticsData>, IGameplayStatisticsProgress
    {

    }
}
