using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Explosion
{
    /// <summary>
    /// Plays pooled instances of explosion prototypes, registering the prototype with the pool
    /// under its instance id, so each prototype has its own instances.
    /// </summary>
    public class PoolingExploderManager : MonoBehaviour, IPoolingExploderManager
    {
        private IExplosionsPool pool;

        /// <summary>
        /// Needs the gameplay entry singleton with its services set up before this Awake runs.
        /// </summary>
        private void Awake()
        {
            pool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.Explosion.Pool;
        }

        public void Explode(IExplosiveObject explosionPrototype, Vector3 position)
        {
            int prototypeId = ((Object)explosionPrototype).GetInstanceID();
            explosionPrototype.PrototypeId = prototypeId;
            pool.PushPrototype(explosionPrototype);

            pool.TakeInstance(prototypeId, true).Explode(position);
        }
    }
}
