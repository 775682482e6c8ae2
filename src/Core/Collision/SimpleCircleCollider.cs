/*
 * A circle collider that recomputes its world centre and radius from the transform before each
 * collision pass, then tests itself against rectangles and circles through CollisionHelper and
 * answers horizontal ray casts. Size and UnscaledSize throw, so callers must check Shape before
 * they read rectangle members.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Unity.Architecture;

namespace GALDETRO.Core.Collision
{
    public class SimpleCircleCollider : SimpleCollider 
    {
		#region fields

		private Vector2 position;
		private float scaledRadius;
		[Header("Rectangle parameters")]
		[SerializeField]
		private Vector2 offset = Vector2.zero;
		[SerializeField]
		private float radius = 2.0f;

		#endregion

		#region properties

		public override Vector2 Position
		{
			get { return position; }
		}

		public override Vector2 Size
		{
			get { throw new System.NotSupportedException(); }
		}

		public override float Radius
		{
			get { return scaledRadius; }
		}

		public override Vector2 UnscaledSize 
		{
			get { throw new System.NotSupportedException(); }
			set { throw new System.NotSupportedException(); }
		}

		public override float UnscaledRadius 
		{
			get { return radius; }
			set { radius = value; }
		}

		public override SimpleColliderShape Shape 
		{
			get { return SimpleColliderShape.Circle; }
		}

		#endregion

		#region methods

		public override bool CollideWith(ISimpleCollider simpleCollider)
		{
			switch (simpleCollider.Shape) {
			case SimpleColliderShape.Rectangle:
				// The other collider is passed first because RectangleCircleIntersect takes the
				// rectangle before the circle.
				return CollisionHelper.RectangleCircleIntersect (simpleCollider.Position, simpleCollider.Size, Position, Radius);
			case SimpleColliderShape.Circle:
				return CollisionHelper.CircleCircleIntersect (simpleCollider.Position, simpleCollider.Radius, Position, Radius);
			default:
				throw new System.NotImplementedException ();
			}
		}
		
		protected override void RecalculateShapeParameters ()
		{
			var scale = transform.lossyScale;
			var pos = transform.position;
			position = new Vector2 (pos.x + offset.x * scale.x, pos.y + offset.y * scale.y);
			// A circle can't follow nonuniform scale, so the larger absolute axis wins, e.g.
			// radius 2 at scale (-3,1) gives 6.
			scaledRadius = radius * Mathf.Max (Mathf.Abs (scale.x), Mathf.Abs (scale.y));
		}

		public override RayCastResult CollideWith(SimpleRay simpleRay)
		{
			if (simpleRay.Direction == SimpleRayDirection.Horizontal)
				return new RayCastResult (this, CollisionHelper.HorizontalRayCastToCircle (simpleRay, Position, Radius));
			// Only horizontal rays are handled; any other direction throws.
			throw new System.NotImplementedException ();
		}

		public void OnDrawGizmosSelected()
		{
			// Recomputing here lets the selected shape follow the transform in the editor even
			// when no collision pass runs.
			RecalculateShapeParameters ();
			DrawGizmos ();
		}

		private void DrawGizmos()
		{
		}


		#endregion
    }
}
