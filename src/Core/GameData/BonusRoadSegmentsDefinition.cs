using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The bonus scene road: one of the bonus groups, then the exit segments.
    /// </summary>
    [Serializable]
    public class BonusRoadSegmentsDefinition
    {
        [SerializeField]
        private List<RoadSegmentsGroup> bonusGroups = new List<RoadSegmentsGroup>();
        [SerializeField]
        private RoadSegmentsGroup exitSegments = new RoadSegmentsGroup();

        public List<RoadSegmentsGroup> BonusGroups
        {
            get { return bonusGroups; }
        }

        public RoadSegmentsGroup ExitSegments
        {
            get { return exitSegments; }
        }
    }
}
