/*
 * Draws a wire rectangle gizmo at the target transform's world position, shifted by a serialized
 * offset.
 */
using UnityEngine;

namespace GALDETRO.DevTool.SceneViewUtility
{
    public class RectangleGizmosIllustrator : GizmosIllustrator
    {
        [SerializeField]
        private Vector2 offset = Vector2.zero;
        [SerializeField]
        private Vector2 size = Vector2.one;

        protected override void DrawGizmos()
        {
            // The Vector2 size converts to a Vector3 with zero z, so the wire cube draws flat.
            Gizmos.DrawWireCube(TargetTransform.position + (Vector3)offset, size);
        }
    }
}
