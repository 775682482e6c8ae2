using UnityEngine;

namespace GALDETRO.Core.Gameplay.Explosion
{
    /// <summary>
    /// Holds the explosion pool, created with this object, and the pooling exploder set in the
    /// inspector.
    /// </summary>
    public class ExplosionService : MonoBehaviour, IExplosionService
    {
        [SerializeField]
        private PoolingExploderManager poolingExploderManager;

        private IExplosionsPool pool = new ExplosionsPool();

        public IPoolingExploderManager PoolingExploderManager
        {
            get { return poolingExploderManager; }
        }

        public IExplosionsPool Pool
        {
            get { return pool; }
        }
    }
}
