using GALDETRO.Core.Architecture.WritableData;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// The player's sound, music and vibration settings, saved to a file.
    /// </summary>
    public interface IGameSetting : IWritableData<GameSettingData>
    {
    }
}
