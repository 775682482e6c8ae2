/*
 * Keeps one play configuration as an asset made in the editor: three fields set in the inspector
 * and read only through get-only properties, so code holding the interface cannot change them.
 */
using GALDETRO.Core.Gameplay.Controller;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    /// <summary>
    /// A way to play: its name, mode and the paver that lays its road.
    /// </summary>
    [CreateAssetMenu(fileName = "GameplaySetting", menuName = "GALDETRO/Game play/GameplaySetting")]
    public class GameplaySetting : ScriptableObject, IGameplaySetting
    {
        [SerializeField]
        private string settingName;
        [SerializeField]
        private GameplayMode mode;
        /// <summary>
        /// Stored as the concrete type because Unity does not serialize interface-typed fields; the
        /// getter below hands it out as the interface.
        /// </summary>
        [SerializeField]
        private RoadSegmentPaver mainRoadSegmentPaver;

        public string Name
        {
            get { return settingName; }
        }

        public GameplayMode Mode
        {
            get { return mode; }
        }

        public IRoadSegmentPaver MainRoadSegmentPaver
        {
            get { return mainRoadSegmentPaver; }
        }
    }
}
