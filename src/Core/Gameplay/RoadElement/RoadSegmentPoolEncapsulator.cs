/*
 * Creates one RoadSegmentPool per component and hands it out as the encapsulated IRoadSegmentPool.
 */
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadSegmentPoolEncapsulator : ClassEncapsulator<IRoadSegmentPool>
    {
        private IRoadSegmentPool roadSegmentPool = new RoadSegmentPool();
        protected override IRoadSegmentPool GetEncapsulatedClass()
        {
            return roadSegmentPool;
        }
    }
}
