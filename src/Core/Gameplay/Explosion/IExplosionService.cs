/*
 * Explosion service that exposes the pooling exploder manager and the explosion pool.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Explosion
{
    public interface IExplosionService
    {
        IPoolingExploderManager PoolingExploderManager { get; }
        IExplosionsPool Pool { get; }
    }
}
