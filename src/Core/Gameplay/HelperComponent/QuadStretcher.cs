using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    /// <summary>
    /// Stretches a unit quad centred on this transform to the left: its right edge stays at the
    /// original position and Left is its world length. For example, Left 4 from an original x of
    /// 10 puts the quad's centre at x 8 with a world width of 4.
    /// </summary>
    public class QuadStretcher : MonoBehaviour
    {
        private float left;

        /// <summary>
        /// The local position the transform had before the first stretch; kept unserialized, so
        /// each copy takes its own.
        /// </summary>
        private Vector3? originalLocalPosition;

        public float Left
        {
            get { return left; }
            set
            {
                Vector3 origin = OriginalWorldPosition;
                left = value;
                float parentScaleX = transform.parent == null ? 1 : transform.parent.lossyScale.x;
                transform.localScale = new Vector3(value / parentScaleX, transform.localScale.y, transform.localScale.z);
                transform.position = origin + Vector3.left * (value / 2);
            }
        }

        /// <summary>
        /// The world position of the quad's fixed right edge, which follows the parent.
        /// </summary>
        public Vector3 OriginalWorldPosition
        {
            get
            {
                if (originalLocalPosition == null)
                {
                    originalLocalPosition = transform.localPosition;
                }

                return transform.parent == null ? originalLocalPosition.Value : transform.parent.TransformPoint(originalLocalPosition.Value);
            }
        }
    }
}
