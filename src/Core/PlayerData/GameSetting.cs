/*
 * Unity asset that wraps GameSettingData, with no behaviour of its own beyond the
 * WritableScriptableObject base.
 */
using System.Xml.Serialization;
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "GameSetting", menuName = "GALDETRO/PlayerData/GameSetting")]
    public class GameSetting : WritableScriptableObject<GameSettingData>, IGameSetting
    {

    }
}
