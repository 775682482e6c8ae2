/*
 * Asset that stores achievement progress data, creatable from the GALDETRO PlayerData menu.
 */
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(menuName = "GALDETRO/PlayerData/AchivementProgress")]
    public class AchievementProgress : WritableScriptableObject<AchievementProgressData>, IAchievementProgress
    {
        /// <summary>
        /// The empty override means nothing is validated here.
        /// </summary>
        public override void OnValidate()
        {
        }
    }
}
