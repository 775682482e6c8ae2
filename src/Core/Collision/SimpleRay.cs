/*
 * Mutable description of an axis-aligned ray: a direction, a start position, and how far it
 * reaches on each side. The horizontal casts in CollisionHelper read only Position, Left and
 * Right.
 */
using UnityEngine;

namespace GALDETRO.Core.Collision
{
	public class SimpleRay 
	{
		/// <summary>
		/// Left and Right are distances from Position.x, so a ray at x=5 with Left 2 and Right 3
		/// spans 3 to 8.
		/// </summary>
		public SimpleRay(SimpleRayDirection direction, Vector2 position, float left, float right, float top, float bottom)
		{
			Position = position;
			Direction = direction;
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		/// <summary>
		/// A ray that looks left only: it spans from position.x - left to position.x.
		/// </summary>
		public SimpleRay(SimpleRayDirection direction, Vector2 position, float left)
			: this(direction, position, left, 0, 0, 0)
		{
		}

		public SimpleRayDirection Direction
		{ 
			get;
			set;
		}

		public float Left
		{
			get;
			set;
		}

		public float Right
		{
			get;
			set;
		}

		public float Top
		{
			get;
			set;
		}

		public float Bottom
		{
			get;
			set;
		}

		public Vector2 Position
		{ 
			get;
			set;
		}
	}
}
