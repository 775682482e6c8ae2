/*
 * Builds a small road setup at startup for testing. It first fetches the road element and road
 * segment services from the gameplay entry. It then fills the element pool with a prototype loaded
 * from resource 0 plus five clones, and the segment pool with a serialized controller as prototype
 * plus four clones. Finally it spawns one segment holding evenly spaced elements at a configurable
 * x, after both pools have been filled.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.Pool;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.RoadElement;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestLoadRoadElements : MonoBehaviour
    {
        [SerializeField]
        private RoadSegmentController roadSegmentControllerEncapsulator;

        /// <summary>
        /// Holds the encapsulated segment controller that serves as the segment pool's prototype.
        /// </summary>
        private IRoadSegmentController roadSegmentController;
        private IRoadElementLoader loader;
        private IRoadElementPool pool;
        private IRoadElementSpawner spawner;
        private IRoadSegmentPool roadSegmentPool;
        private IRoadSegmentSpawner roadSegmentSpawner;
        [SerializeField]
        private float roadSegmentX = 10f;
        [SerializeField]
        private int numberOfElements = 10;

        private void Start()
        {
            // Must run first, because every later step uses the service fields it assigns and they
            // are null until then.
            GetServives();
            LoadRoadElementToPool();
            LoadRoadSegmentControllerToPool();
            CreateRoadSegmentController();
        }

        private void GetServives()
        {
            // Each service is read through the same singleton path, and these fields are assigned
            // nowhere else.
            loader = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.RoadElementLoader;
            pool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.RoadElementPool;
            spawner = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.RoadElementSpawner;
            roadSegmentPool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadSegment.Pool;
            roadSegmentSpawner = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadSegment.Spawner;
        }

        private void CreateRoadSegmentController()
        {
            // The segment data gets the literal arguments 50, 0 and 0 plus the generated element
            // list.
            var roadSegmentData = new RoadSegmentData(50f, 0f, 0, CreateElementsList(numberOfElements));
            // The segment spawns at (roadSegmentX, 0), which is (10, 0) by default.
            roadSegmentSpawner.Spawn(roadSegmentData, new Vector2(roadSegmentX, 0f));
        }

        private void LoadRoadElementToPool()
        {
            // Prototype id 0 is loaded and deactivated before it is pooled, and all clones are
            // made after the deactivation.
            var model = loader.LoadPrototypeFromResource(0);
            model.SetActiveSelf(false);
            pool.PushPrototype(model);
            // Five clones go into the pool as instances, alongside the one prototype.
            pool.PushInstance(model.Clone());
            pool.PushInstance(model.Clone());
            pool.PushInstance(model.Clone());
            pool.PushInstance(model.Clone());
            pool.PushInstance(model.Clone());
        }

        private void LoadRoadSegmentControllerToPool()
        {
            roadSegmentController = roadSegmentControllerEncapsulator.EncapsulatedClass;
            // The controller is initialized and deactivated before pooling, and the four clones
            // are made after both calls.
            roadSegmentController.Initialize();
            roadSegmentController.SetActiveSelf(false);
            roadSegmentPool.PushPrototype(roadSegmentController);
            roadSegmentPool.PushInstance(roadSegmentController.Clone());
            roadSegmentPool.PushInstance(roadSegmentController.Clone());
            roadSegmentPool.PushInstance(roadSegmentController.Clone());
            roadSegmentPool.PushInstance(roadSegmentController.Clone());
        }

        private List<RoadElementDataCommon> CreateElementsList(int amount)
        {
            List<RoadElementDataCommon> result = new List<RoadElementDataCommon>();
            for(int i = 0; i < amount; i++)
            {
                // Every element uses prototype id 0 and sits 2 units after the previous one,
                // starting at x = 2: with 10 elements, x runs 2, 4, ..., 20.
                result.Add(new RoadElementDataCommon(0, new RoadElementTransform() { PositionX = 2 + i * 2 }, null, null));
            }
            return result;
        }
        private void Update()
        {
            
        }
    }
}
