/*
 * Picks a random point along X around another provider's position and raises its Y by a curve
 * sampled at that point's normalized place between the bounds. Z is kept.
 */
using IgniteTween;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class YCurveRandomPositionProvider : PositionProvider
    {
        [SerializeField] private PositionProvider originalPositionProvider;
        [SerializeField] private float leftDistance;
        [SerializeField] private float rightDistance;
        [SerializeField] private AnimationCurve yCurve;

        public override Vector3 Position
        {
            get
            {
                var originalPosition = originalPositionProvider.Position;
                float xAxis = originalPosition.x;
                float leftBound = xAxis - leftDistance;
                float rightBound = xAxis + rightDistance;
                float randomXPosition = Random.Range(leftBound, rightBound);
                // Example: with origin (10, 1, 0), left 2 and right 2, the bounds are 8 and 12. An
                // x of 11 samples the curve at 0.75 and adds 1.
                float yPosition = yCurve.Evaluate((randomXPosition - leftBound) / (leftDistance + rightDistance)) + originalPosition.y;

                return new Vector3(randomXPosition, yPosition, originalPosition.z);
            }
        }
    }
}
