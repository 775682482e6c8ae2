/*
 * Contract for a collider in a custom 2D collision system. Each collider is a rectangle or a
 * circle with a position, a size or radius, a layer and a unique id. It can test itself against
 * another collider or a ray, and it can be checked against the previous frame. It exposes hooks
 * that let the system open and close each update, and a buffer method through which the system can
 * record a collision partner.
 */
using UnityEngine;

namespace GALDETRO.Core.Collision
{
    public enum SimpleColliderShape
    {
        Rectangle, Circle
    }

    public interface ISimpleCollider
    {
        SimpleColliderShape Shape { get; }
        Vector2 Position { get; }
        Vector2 Size { get; }
        float Radius { get; }
        /// <summary>
        /// These two are the settable counterparts of the read-only Size and Radius above.
        /// </summary>
        Vector2 UnscaledSize { get; set; }
        float UnscaledRadius { get; set; }
        int UniqueId { get; set; }
        bool Active { get; set; }
        int Layer { get; set; }
        string LayerName { get; }

        ISimpleCollisionReceiver CollisionReceiver { get; }

        bool CollideWith(ISimpleCollider simpleCollider);
        /// <summary>
        /// Unlike the collider overload, the ray overload returns a RayCastResult instead of a
        /// bool.
        /// </summary>
        RayCastResult CollideWith(SimpleRay simpleRay);

        bool CollidePreviousFrameWith(ISimpleCollider simpleCollider);

        /// <summary>
        /// Untyped payload, so any reader must cast it back to the type that was stored.
        /// </summary>
        object MessageObject { get; set; }

        void AddCollisionToBuffer(ISimpleCollider simpleCollider);

        void OnCollisionSystemStartUpdate();
        void OnCollisionSystemFinishUpdate();
    }
}
