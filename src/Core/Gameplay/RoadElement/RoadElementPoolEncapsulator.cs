/*
 * Holds one RoadElementPool, created along with the component, and hands it out as the
 * encapsulated IRoadElementPool.
 */
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementPoolEncapsulator : ClassEncapsulator<IRoadElementPool>
    {
        private IRoadElementPool roadElementPool = new RoadElementPool();

        protected override IRoadElementPool GetEncapsulatedClass()
        {
            return roadElementPool;
        }
    }
}
