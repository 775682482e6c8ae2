/*
 * Pooled, activatable road segment controller. It knows its own pool and holds a segment model. It
 * is given segment data and a 2D position, and it can send every element it spawned back to the
 * pool. It also has an AutoDestroy flag that can be set.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.Pool;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadSegmentController : IPoolMember<IRoadSegmentController>, IActivatable
    {
        bool AutoDestroy { get; set; }
        IRoadSegmentModel RoadSegmentModel { get; }
        void SetData(IRoadSegmentData roadSegmentData, Vector2 position);
        void PushAllSpawnedElementsToPool();
    }
}
