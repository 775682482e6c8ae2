/*
 * Creates one RoadSegmentDataManager on first access and returns that same instance afterward, so
 * every caller shares one data cache.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public static class RoadSegmentDataManagerProvider
    {
        private static IRoadSegmentDataManager roadSegmentDataManager = null;
        public static IRoadSegmentDataManager RoadSegmentDataManager
        {
            get
            {
                if (roadSegmentDataManager == null)
                {
                    roadSegmentDataManager = new RoadSegmentDataManager();
                }
                return roadSegmentDataManager;
            }
        }
    }
}
