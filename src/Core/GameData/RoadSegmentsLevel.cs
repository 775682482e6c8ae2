using System;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// One level of the endless road: segments drawn from a group until the design length is
    /// laid, optionally followed by the bonus scene.
    /// </summary>
    [Serializable]
    public class RoadSegmentsLevel
    {
        [SerializeField]
        private float designLength = 100;
        [SerializeField]
        private RoadSegmentsGroup roadSegments = new RoadSegmentsGroup();
        [SerializeField]
        private bool followedByBonusScene;

        public float DesignLength
        {
            get { return designLength; }
        }

        public RoadSegmentsGroup RoadSegments
        {
            get { return roadSegments; }
        }

        public bool FollowedByBonusScene
        {
            get { return followedByBonusScene; }
        }
    }
}
