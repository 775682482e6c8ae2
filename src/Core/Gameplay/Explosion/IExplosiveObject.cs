/*
 * Pooled explosion object that can have several prototypes and is exploded at a given world
 * position.
 */
using UnityEngine;
using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.Explosion
{
    public interface IExplosiveObject : IMultiPrototypesPoolMember<IExplosiveObject> {
        void Explode(Vector3 position);
    }
}
