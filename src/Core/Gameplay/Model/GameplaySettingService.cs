using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    /// <summary>
    /// The gameplay setting of the next run; by default the setting asset loaded from Resources.
    /// </summary>
    public static class GameplaySettingService
    {
        private const string assetName = "GameplaySetting";

        private static IGameplaySetting currentGameplaySetting;

        public static IGameplaySetting CurrentGameplaySetting
        {
            get
            {
                if (currentGameplaySetting == null)
                {
                    currentGameplaySetting = Resources.Load<GameplaySetting>(ApplicationConstances.ApplicationDataResourcePath + "/" + assetName);
                }

                return currentGameplaySetting;
            }
            set
            {
                currentGameplaySetting = value;
            }
        }
    }
}
