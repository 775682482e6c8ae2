/*
 * Places a Unity transform from a road element's stored layout. The element's 2D position,
 * optionally passed through a Vector3Modifier, is offset by its segment's position, its rotation
 * becomes a Z-axis angle and its Z scale is fixed at 1.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public static class RoadElementHelper
    {
        public static void RoadElementTransformToUnityTransform(RoadElementTransform roadElementTransform, Transform targetUnityTransform, Vector2 roadSegmentPosition, Vector3Modifier positionModifier)
        {
            var transformPosition = positionModifier == null
                ? roadElementTransform.Position
                : positionModifier.GetModified(roadElementTransform.Position);

            // Only x and y are replaced, so the transform keeps its current z; element (3, 1) in a
            // segment at (100, 0) lands at (103, 1, z).
            Vector3 unityTransformPosition = targetUnityTransform.position;
            unityTransformPosition.x = transformPosition.x + roadSegmentPosition.x;
            unityTransformPosition.y = transformPosition.y + roadSegmentPosition.y;
            targetUnityTransform.position = unityTransformPosition;

            // Quaternion.Euler takes degrees, so Rotation is read as degrees about Z, and any X or
            // Y tilt on the transform is cleared.
            targetUnityTransform.rotation = Quaternion.Euler(0, 0, roadElementTransform.Rotation);
            targetUnityTransform.localScale = new Vector3(roadElementTransform.ScaleX, roadElementTransform.ScaleY, 1);
        }
    }
}
