/*
 * Supplies segment data by id. Each id is loaded once from a Resources text asset, deserialized,
 * and cached for later calls.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadSegmentDataManager : IRoadSegmentDataManager
    {
        /// <summary>
        /// For id 3 this formats to "RoadSegments/RoadSegment 3".
        /// </summary>
        private const string RoadSegmentDataResourcePathPatern = "RoadSegments/RoadSegment {0}";
        private Dictionary<int, IRoadSegmentData> roadSegmentDataDictionary = new Dictionary<int, IRoadSegmentData>();

        public IRoadSegmentData GetRoadSegmentData(int roadSegmentId)
        {
            IRoadSegmentData roadSegmentData = null;
            if (roadSegmentDataDictionary.TryGetValue(roadSegmentId, out roadSegmentData))
            {
                return roadSegmentData;
            }

            // If the asset is missing, textAsset is null and reading bytes throws before Add, so
            // nothing is cached and the next call tries again.
            roadSegmentData = LoadRoadSegmentData(roadSegmentId);
            roadSegmentDataDictionary.Add(roadSegmentId, roadSegmentData);
            return roadSegmentData;
        }

        private IRoadSegmentData LoadRoadSegmentData(int roadSegmentId)
        {
            TextAsset textAsset = Resources.Load<TextAsset>(string.Format(RoadSegmentDataResourcePathPatern, roadSegmentId));
            return RoadSegmentDataSerialization.DeserializeFromBytes(textAsset.bytes);
        }
    }
}
