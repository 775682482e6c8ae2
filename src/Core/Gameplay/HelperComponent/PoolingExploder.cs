/*
 * Spawns an explosion through the pooling exploder manager, using the serialized prototype and the
 * position from the serialized PositionProvider. The manager is fetched from the gameplay
 * singleton on first use. Subclasses can read the prototype and the provider through protected
 * getters, but only this class can set them.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Explosion;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class PoolingExploder : MonoBehaviour
	{
		[SerializeField]
		private ExplosiveObject explosionPrototype;

		private IPoolingExploderManager poolingExploderManager;
		public IPoolingExploderManager PoolingExploderManager
		{
			get
			{
				if (this.poolingExploderManager == null)
				{
					this.poolingExploderManager = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.Explosion.PoolingExploderManager;
				}

				return poolingExploderManager;
			}
		}

		[ContextMenu("Explode")]
		public void Explode()
		{
			// Reads the provider's position at call time, so the explosion appears wherever the
			// provider is at that moment.
			this.PoolingExploderManager.Explode(this.explosionPrototype, this.PositionProvider.Position);
		}

		public void OnValidate()
		{

		}

		protected ExplosiveObject ExplosionPrototype
		{
			get { return this.explosionPrototype; }
			private set { this.explosionPrototype = value; }
		}

		protected PositionProvider PositionProvider
		{
			get { return this.positionProvider; }
			private set { this.positionProvider = value; }
		}

		[SerializeField]
		private PositionProvider positionProvider;
	}
}
