using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// A list of road segment ids.
    /// </summary>
    [Serializable]
    public class RoadSegmentsGroup
    {
        [SerializeField]
        private List<int> roadSegments = new List<int>();

        public List<int> RoadSegments
        {
            get { return roadSegments; }
        }
    }
}
