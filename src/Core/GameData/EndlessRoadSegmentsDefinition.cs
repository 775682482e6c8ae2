using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The endless road: normal levels played once, loop levels repeated without end, and the
    /// segments that lead into the bonus scene.
    /// </summary>
    [Serializable]
    public class EndlessRoadSegmentsDefinition
    {
        [SerializeField]
        private List<RoadSegmentsLevel> normalLevels = new List<RoadSegmentsLevel>();
        [SerializeField]
        private List<RoadSegmentsLevel> loopLevels = new List<RoadSegmentsLevel>();
        [SerializeField]
        private RoadSegmentsGroup bonusSceneEntrance = new RoadSegmentsGroup();

        public List<RoadSegmentsLevel> NormalLevels
        {
            get { return normalLevels; }
        }

        public List<RoadSegmentsLevel> LoopLevels
        {
            get { return loopLevels; }
        }

        public RoadSegmentsGroup BonusSceneEntrance
        {
            get { return bonusSceneEntrance; }
        }
    }
}
