/*
 * Axis-aligned rectangle collider centred on the transform plus a scaled offset, with its size
 * scaled by lossyScale. It recomputes world centre and size before each collision pass, then tests
 * against rectangles and circles through CollisionHelper and answers horizontal ray casts. Radius
 * members throw, so callers must check Shape first.
 */
using UnityEngine;
using GALDETRO.Core.Unity.Architecture;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Collision
{
    public class SimpleRectangleCollider : SimpleCollider 
    {
		#region fields
		[Header("Rectangle parameters")]
		[SerializeField]
		private Vector2 offset;
		[SerializeField]
		private Vector2 size = Vector2.one;
		private Vector2 position;
		private Vector2 scaledSize;

		#endregion

		#region properties
		public override Vector2 Position
		{
			get { return position; }
		}

		public override Vector2 Size 
		{
			get { return scaledSize; }
		}

		public override float Radius 
		{
			get { throw new System.NotSupportedException (); }
		}

		public override Vector2 UnscaledSize 
		{
			get { return size; }
			set { size = value; }
		}

		public override float UnscaledRadius 
		{
			get { 
				throw new System.NotSupportedException (); 
			}
			set 
			{ 
				throw new System.NotSupportedException (); 
			}
		}

		public override SimpleColliderShape Shape 
		{
			get { return SimpleColliderShape.Rectangle; }
		}

		public Vector2 Offset
		{
			get { return offset; }
			set { offset = value; }
		}
		#endregion

		#region methods

		public override bool CollideWith(ISimpleCollider simpleCollider)
		{
			switch (simpleCollider.Shape) {
			case SimpleColliderShape.Rectangle:
				// Passes only when the other centre lies strictly inside a box grown by both half
				// sizes, so touching edges don't count: two 2x2 boxes at x=0 and x=2 give the
				// range (0,4), and 0 is excluded.
				return CollisionHelper.RectangleRectangleIntersect (simpleCollider.Position, simpleCollider.Size, Position, Size);
			case SimpleColliderShape.Circle:
				return CollisionHelper.RectangleCircleIntersect (Position, Size, simpleCollider.Position, simpleCollider.Radius);
			default:
				throw new System.NotImplementedException ();

			}
		}

		protected override void RecalculateShapeParameters()
		{
			var scale = transform.lossyScale;
			var pos = transform.position;
			// The offset is scaled per axis, and the transform's rotation isn't used.
			position = new Vector2 (pos.x + Offset.x * scale.x, pos.y + Offset.y * scale.y);
			// Abs keeps the size positive under mirrored scale, e.g. size (1,2) at scale (-2,1)
			// gives (2,2).
			scaledSize = new Vector2 (Mathf.Abs (size.x * scale.x), Mathf.Abs (size.y * scale.y));
		}

		public override RayCastResult CollideWith(SimpleRay simpleRay)
		{
			if (simpleRay.Direction == SimpleRayDirection.Horizontal)
				return new RayCastResult (this, CollisionHelper.HorizontalRayCastToRectangle (simpleRay, Position, Size));
			throw new System.NotImplementedException ();
		}

		public void OnDrawGizmosSelected()
		{
			RecalculateShapeParameters ();
			DrawGizmos ();
		}

		private void DrawGizmos()
		{
		}
		#endregion
    }
}
