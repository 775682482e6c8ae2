/*
 * Base for ScriptableObject pavers that lay road segments. Each asset lazily makes one runtime
 * copy through LifeTimeInstance and runs LifeTimeInitialize on it once. Callers then Initialize
 * that copy per session and call RoadSegmentPaverUpdate every frame. Initialize empties the cached
 * service references before the subclass's OnInitialize runs, so lookups resolve against the
 * current gameplay entry. The protected properties fetch each service on first access and cache
 * it.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
	using Architecture;
	using GameData;
	using Model;
	using Model.Player;
	using RoadElement;
	using UnityEngine;

	public abstract class RoadSegmentPaver: ScriptableObject, IRoadSegmentPaver
	{
        private IRoadSegmentPaver lifeTimeInstance;
		/// <summary>
		/// These cached references are left out of Unity serialization, so copies made by
		/// Instantiate start with them empty.
		/// </summary>
		[System.NonSerialized]
		private IPlayerLocation playerLocation;
		[System.NonSerialized]
		private IRoadSegmentSpawner roadSegmentSpawner;
		[System.NonSerialized]
		private IRoadlineModel roadlineModel;
		[System.NonSerialized]
		private IRoadSegmentDataManager roadSegmentDataManager;

		#region IRoadSegmentPaver
		public virtual void OnPlayerExitBonusScene ()
		{
		}

        /// <summary>
        /// The cache is cleared first so OnInitialize sees fresh lookups rather than references
        /// from an earlier session.
        /// </summary>
        public void Initialize()
        {
            ClearRefCache();
            OnInitialize();
        }
        public virtual void LifeTimeInitialize()
        {
        }
        public virtual void RoadSegmentPaverUpdate()
        {
        }
        #endregion

        public IRoadSegmentPaver Instantiate()
        {
            // Unity's Object.Instantiate copies this asset, so runtime state lives in the copy
            // rather than in the asset.
            return Instantiate(this);
        }
        public IRoadSegmentPaver LifeTimeInstance
        {
            get
            {
                // Only the first access creates and lifetime-initializes the copy; later accesses
                // return the same one. The cast holds because the copy has this object's own type.
                if (lifeTimeInstance == null)
                {
                    lifeTimeInstance = Instantiate();
                    (lifeTimeInstance as RoadSegmentPaver).LifeTimeInitialize();
                }

                return lifeTimeInstance;
            }
        }
        #region Protected properties
        protected IRoadSegmentDataManager RoadSegmentDataManager
		{
			get
			{
				if (roadSegmentDataManager == null)
				{
					roadSegmentDataManager = RoadSegmentDataManagerProvider.RoadSegmentDataManager;
				}

				return roadSegmentDataManager;
			}
		}
		protected IPlayerLocation PlayerLocation
		{
			get
			{
				if (playerLocation == null)
				{
					playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
				}

				return playerLocation;
			}
		}
		protected IRoadSegmentSpawner RoadSegmentSpawner
		{
			get
			{
				if (roadSegmentSpawner == null)
				{
					roadSegmentSpawner = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadSegment.Spawner;
				}
				
				return roadSegmentSpawner;
			}
		}
		protected IRoadlineModel RoadlineModel
		{
			get
			{
				if (roadlineModel == null)
				{
					roadlineModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Roadline;
				}
				
				return roadlineModel;
			}
		}
        #endregion

        #region Protected virtual functions

        protected virtual void OnInitialize()
        {

        }
        #endregion

        private void ClearRefCache ()
		{
			playerLocation = null;
			roadSegmentSpawner = null;
			roadlineModel = null;
			roadSegmentDataManager = null;
		}
	}
}
