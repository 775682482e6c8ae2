/*
 * Places a road segment. Awake caches the segment pool from the gameplay entry singleton. Spawn
 * then takes a pooled controller, gives it data and a position, activates it, and raises
 * OnRoadSegmentSpawned with the same data and position.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadSegmentSpawner : ClassEncapsulator<IRoadSegmentSpawner>, IRoadSegmentSpawner
    {
        private IRoadSegmentPool roadSegmentPool;

        protected override IRoadSegmentSpawner GetEncapsulatedClass()
        {
            return this;
        }

        private void Awake()
        {
            roadSegmentPool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadSegment.Pool;
        }

        public event RoadSegmentSpawnedHandler OnRoadSegmentSpawned;

        IRoadSegmentController IRoadSegmentSpawner.Spawn(IRoadSegmentData roadSegmentData, Vector2 position)
        {

            IRoadSegmentController newRoadSegment = roadSegmentPool.TakeInstance(true);
            // Data is set before activation because the controller's Update reads the element list
            // as soon as the segment is active.
            newRoadSegment.SetData(roadSegmentData, position);
            newRoadSegment.SetActiveSelf(true);
            
            // The event fires only after the segment is active; with no subscribers it is skipped.
            if (OnRoadSegmentSpawned != null)
            {
                OnRoadSegmentSpawned.Invoke(roadSegmentData, position);
            }

            return newRoadSegment;
        }

    }
}
