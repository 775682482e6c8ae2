/*
 * Multi-prototype pool of road element models that registers each PrototypeId only once, so
 * repeated registration of the same element type is ignored.
 */
using GALDETRO.Core.Architecture.Pool;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementPool : MultiPrototypesPool<IRoadElementModel>, IRoadElementPool
    {
        #region IRoadElementPool

        void IRoadElementPool.TryPushPrototype<T>(T roadElementModel)
        {
            // An id that is already present returns early; otherwise PushPrototype is reached
            // through the IMultiPrototypesPool interface cast.
            if (ContainsPrototype(roadElementModel.PrototypeId))
            {
                return;
            }

            ((IMultiPrototypesPool<IRoadElementModel>)this).PushPrototype<T>(roadElementModel);
        }

        #endregion
    }
}
