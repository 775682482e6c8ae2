/*
 * Single-prototype pool of road segment controllers, exposed as IRoadSegmentPool.
 */
using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadSegmentPool : Pool<IRoadSegmentController>, IRoadSegmentPool 
    {
    }
}
