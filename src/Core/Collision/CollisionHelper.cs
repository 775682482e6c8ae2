using UnityEngine;

using System.Collections.Generic;

namespace GALDETRO.Core.Collision
{
	public static class CollisionHelper 
	{
		/// <summary>
		/// Centre of rectangle 1 tested against rectangle 2 grown by half of both sizes. With sizes
		/// 2 and 4 the half-size is 3, so centres 3 apart only touch and give false, since the
		/// comparisons are strict.
		/// </summary>
		public static bool RectangleRectangleIntersect(Vector2 position1, Vector2 size1, Vector2 position2, Vector2 size2)
		{
			var halfSize = (size1 + size2) / 2;
			var minX = position2.x - halfSize.x;
			var maxX = position2.x + halfSize.x;
			var minY = position2.y - halfSize.y;
			var maxY = position2.y + halfSize.y;

			return position1.x > minX && position1.x < maxX && position1.y > minY && position1.y < maxY; 
		}


		/// <summary>
		/// Order of checks: centre inside the rectangle (edges inclusive), then corners strictly
		/// inside the circle, then circle crossing a horizontal or vertical edge.
		/// </summary>
		public static bool RectangleCircleIntersect(Vector2 position1, Vector2 size1, Vector2 position2, float radius)
		{
			var halfSize = size1 / 2;
			var minX = position1.x - halfSize.x;
			var maxX = position1.x + halfSize.x;
			var minY = position1.y - halfSize.y;
			var maxY = position1.y + halfSize.y;


			//проверка на попадание центра круга в прямоугольник
			if (position2.x >= minX && position2.x <= maxX && position2.y >= minY && position2.y <= maxY)
			{
				return true;
			}


			// Corners are only reached when the centre lies outside the rectangle.
			if (PointInCircle(new Vector2(minX, minY), position2, radius) || 
			    PointInCircle(new Vector2(minX, maxY), position2, radius) ||
			    PointInCircle(new Vector2(maxX, minY), position2, radius) ||
			    PointInCircle(new Vector2(maxX, maxY), position2, radius)
			   )
			{
				return true;	
			}

			//проверка на пересечение круга по больший горизонтальной грани прямоугольника - верхней/нижней
			var isXInCenter = position2.x > minX && position2.x < maxX;
			var isYOverTop = position2.y < maxY + radius && position2.y > maxY;
			var isYBelowBottom = position2.y > minY - radius && position2.y < minY;

			if (isXInCenter && isYOverTop != isYBelowBottom) //!=, т.к. равенство не пройдёт
			{
				return true;
			}

			//проверка на пересечение круга по больший вертикальной грани прямоугольника - левой/правой
			var isYInCenter = position2.y > minY && position2.y < maxY;
			var isXOverRight = position2.x < maxX + radius && position2.x > maxX;
			var isXOverLeft = position2.x > minX - radius && position2.x < minX;

			if (isYInCenter && isXOverRight != isXOverLeft) //!=, т.к. равенство не пройдёт
			{
				return true;
			}

			//круг где-то вне - не попал
			return false;
		}


		public static bool CircleCircleIntersect(Vector2 position1, float radius1, Vector2 position2, float radius2)
		{
			return Vector2.Distance (position1, position2) < radius1 + radius2;
		}

		public static bool PointInCircle(Vector2 point, Vector2 center, float radius)
		{
			return Vector2.Distance(point, center) < radius;
		}

		/// <summary>
		/// Throws for a non-horizontal ray. Returns null when the ray misses the rectangle's band,
		/// and otherwise 0 to 2 points where the rectangle's left/right sides fall within the ray's
		/// span. A ray lying wholly inside the rectangle gives an empty array.
		/// </summary>
		public static Vector2[] HorizontalRayCastToRectangle(SimpleRay simpleRay, Vector2 rectPosition, Vector2 rectSize)
		{
			List<Vector2> result = new List<Vector2>();

			if (simpleRay.Direction != SimpleRayDirection.Horizontal)
				throw new System.ArgumentException();

			//расстояние от начала луча до центра фигуры по у должно быть не больше половины размера фигуры по y
			if (Mathf.Abs (simpleRay.Position.y - rectPosition.y) > rectSize.y / 2)
				return null;

			// Rectangle at x=5 with width 4 has sides at 3 and 7. A ray at x=0 with Left 1 and
			// Right 4 spans -1..4 and yields only (3, y).
			var halfWidth = rectSize.x / 2;


			//свэпим всё хозяйство по иксу
			var left = simpleRay.Position.x - simpleRay.Left;

			//если левый край луча правее правой границы прямоугольника - пересечения нет
			if (left > rectPosition.x + halfWidth)
				return null;

			var right = simpleRay.Position.x + simpleRay.Right;
			//если правый край луча левее левой границы прямоугольника - пересечения нет
			if (right < rectPosition.x - halfWidth)
				return null;

			//положение луча по y
			var y = simpleRay.Position.y;

			var xMin = rectPosition.x - halfWidth;
			var xMax = rectPosition.x + halfWidth;

			//если при движения по оси x луч коснётся края прямоугольника - регистрируем пересечение
			if (xMin >= left && xMin <= right)
				result.Add(new Vector2(xMin, y));

			if (xMax >= left && xMax <= right)
				result.Add(new Vector2(xMax, y));

			return result.ToArray();
		}

		/// <summary>
		/// Same contract as the rectangle cast: throws if not horizontal, null on a miss, otherwise
		/// 0 to 2 chord end points.
		/// </summary>
		public static Vector2[] HorizontalRayCastToCircle(SimpleRay simpleRay, Vector2 circlePosition, float radius)
		{
			List<Vector2> result = new List<Vector2>();

			if (simpleRay.Direction != SimpleRayDirection.Horizontal)
				throw new System.ArgumentException();

			var yDiff = Mathf.Abs (simpleRay.Position.y - circlePosition.y);

			//расстояние от центра фигуры до начала луча по y не больше радиуса
			if (yDiff > radius)
				return null;

			//свэпим всё хозяйство по иксу
			var left = simpleRay.Position.x - simpleRay.Left;

			//если левый край луча правее правой границы круга - пересечения нет
			if (left > circlePosition.x + radius)
				return null;


			var right = simpleRay.Position.x + simpleRay.Right;
			//если правый край луча левее левой границы круга - пересечения нет
			if (right < circlePosition.x - radius)
				return null;

			//пересчитываем радиус с учётом диффа по y
			var newRadius = Mathf.Sqrt (radius * radius - yDiff * yDiff);

			var y = simpleRay.Position.y;
			var xMin = circlePosition.x - newRadius;
			var xMax = circlePosition.x + newRadius;

			//если при движения по оси x луч коснётся края круга - регистрируем пересечение
			if (xMin >= left && xMin <= right)
				result.Add(new Vector2(xMin, y));

			if (xMax >= left && xMax <= right)
				result.Add(new Vector2(xMax, y));

			return result.ToArray();
		}
	}
}
