/*
 * Pooled green power object that can have several prototypes. It can be activated at a position or
 * with no position, and it can be deactivated.
 */
using UnityEngine;
using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.GreenPower
{
    public interface IGreenPowerObject : IMultiPrototypesPoolMember<IGreenPowerObject> {
        void Activate(Vector3 position);
        void Activate();
        void Deactivate();
    }
}
