/*
 * Entry point that plays an explosion from a prototype object at a world position.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Explosion
{
    public interface IPoolingExploderManager
    {
        void Explode(IExplosiveObject explosionPrototype, Vector3 position);
    }
}
