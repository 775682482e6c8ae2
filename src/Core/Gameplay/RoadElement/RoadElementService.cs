/*
 * Gathers the road element subsystems behind one IRoadElementService. The pool, loader and spawner
 * are read from their serialized encapsulator components' EncapsulatedClass, while the alive
 * element manager component is returned directly. The service encapsulates itself, so callers
 * reach all four through the explicit interface properties.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementService : ClassEncapsulator<IRoadElementService>, IRoadElementService
    {
        [SerializeField]
        private RoadElementPoolEncapsulator roadElementPool;
        [SerializeField]
        private RoadElementLoader roadElementLoader;
        [SerializeField]
        private RoadElementSpawner roadElementSpawner;
        [SerializeField]
        private AliveRoadElementManager aliveRoadElementsManager;

        #region IRoadElementService
        IRoadElementPool IRoadElementService.RoadElementPool
        {
            get
            {
                // Each getter reads its serialized reference at call time rather than caching it.
                return roadElementPool.EncapsulatedClass;
            }
        }
        IRoadElementLoader IRoadElementService.RoadElementLoader
        {
            get
            {
                return roadElementLoader.EncapsulatedClass;
            }
        }
        IRoadElementSpawner IRoadElementService.RoadElementSpawner
        {
            get
            {
                return roadElementSpawner.EncapsulatedClass;
            }
        }
        IAliveRoadElementManager IRoadElementService.AliveRoadElementManager
        {
            get
            {
                // The alive manager is handed out as the component itself, with no encapsulator
                // step.
                return aliveRoadElementsManager;
            }
        }
        #endregion

        protected override IRoadElementService GetEncapsulatedClass()
        {
            return this;
        }
    }
}
