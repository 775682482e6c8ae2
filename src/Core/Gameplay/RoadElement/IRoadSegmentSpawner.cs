using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement {

    /// <summary>
    /// An event handler for on road segment spawned event.
    /// </summary>
    /// <param name="roadSegmentData">The data passed into the spawn method</param>
    /// <param name="position">The position passed into the spawn method</param>
    public delegate void RoadSegmentSpawnedHandler(IRoadSegmentData roadSegmentData, Vector2 position);
    

    /// <summary>
    /// The road segment spawner interface.
    /// </summary>
    public interface IRoadSegmentSpawner {

        /// <summary>
        /// Triggered when road segment is spawned.
        /// </summary>
        event RoadSegmentSpawnedHandler OnRoadSegmentSpawned;

        /// <summary>
        /// Spawns a new IRoadSegment game object.
        /// </summary>
        IRoadSegmentController Spawn(IRoadSegmentData roadSegmentData, Vector2 position);
        
    }

}
