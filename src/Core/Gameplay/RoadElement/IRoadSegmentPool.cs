using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// The pool of road segment controllers.
    /// </summary>
    public interface IRoadSegmentPool : IPool<IRoadSegmentController>
    {
    }
}
