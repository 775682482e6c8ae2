/*
 * Pool of road elements with several prototypes. It adds a generic TryPushPrototype whose type
 * argument must be a road element model.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadElementPool : IMultiPrototypesPool<IRoadElementModel>
    {
        void TryPushPrototype<U>(U memberPrototype) where U : IRoadElementModel;
    }
}
