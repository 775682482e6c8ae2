/*
 * Unity asset that wraps DailyQuestProgressData; its OnValidate only defers to the
 * WritableScriptableObject base.
 */
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "DailyQuestProgress", menuName = "GALDETRO/PlayerData/DailyQuestProgress")]
    public class DailyQuestProgress : WritableScriptableObject<DailyQuestProgressData>, IDailyQuestProgress
    {
        public override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
