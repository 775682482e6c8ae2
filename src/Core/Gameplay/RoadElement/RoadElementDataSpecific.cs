/*
 * Memberless abstract base for per-element data carried in RoadElementDataCommon.SpecificData.
 */
using System;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    [Serializable]
    public abstract class RoadElementDataSpecific
    {
        protected RoadElementDataSpecific()
        {
        }
    }
}
