/*
 * Pairs a collider with the points where a ray hit it, and reports the hit count and the rightmost
 * hit x.
 */
using UnityEngine;

namespace GALDETRO.Core.Collision
{
	public class RayCastResult
	{
		public RayCastResult(ISimpleCollider collider, Vector2[] collisionPositions)
		{
			Collider = collider;
			CollisionPositions = collisionPositions;
		}

		public ISimpleCollider Collider
		{
			get;
			private set;
		}

		public Vector2[] CollisionPositions
		{ 
			get;
			private set;
		}

		public int CollisionsCount
		{
			get { return CollisionPositions == null ? 0 : CollisionPositions.Length; }
		}

		public float FindMaxX()
		{
			if (CollisionsCount == 0) {
				// NaN, not zero, marks a result with no hits, including one with a null positions
				// array from a ray that missed the shape's bounds.
				return float.NaN;
			}
			var max = CollisionPositions [0].x;
			for (var i = 1; i < CollisionPositions.Length; ++i) {
				max = Mathf.Max (max, CollisionPositions [i].x);
			}
			return max;

		}
	}
}
