using UnityEngine;

namespace GALDETRO.Core.HelperComponent
{
    /// <summary>
    /// Moves its object by the change of its source's offset from the source's anchor, so the
    /// object follows the source's movement relative to that anchor.
    /// </summary>
    public class DeltaPositionSync : MonoBehaviour
    {
        [SerializeField]
        private Transform sourceAnchor;
        [SerializeField]
        private Transform sourceObject;

        private Vector3 lastOffset;
        private Vector3 transitionStartOffset;
        private float transitionDuration;
        private float transitionTime;

        private Vector3 SourceOffset
        {
            get { return sourceObject.position - sourceAnchor.position; }
        }

        private void Start()
        {
            lastOffset = SourceOffset;
        }

        private void LateUpdate()
        {
            Vector3 offset = SourceOffset;
            if (transitionTime < transitionDuration)
            {
                transitionTime += Time.deltaTime;
                offset = Vector3.Lerp(transitionStartOffset, offset, transitionTime / transitionDuration);
            }
            transform.position += offset - lastOffset;
            lastOffset = offset;
        }

        /// <summary>
        /// Follows another source. The synced offset goes from the old source's to the new
        /// source's over transitionDuration seconds, so the object glides instead of jumping.
        /// </summary>
        public void ChangeSources(Transform anchor, Transform obj, float transitionDuration)
        {
            sourceAnchor = anchor;
            sourceObject = obj;
            transitionStartOffset = lastOffset;
            this.transitionDuration = transitionDuration;
            transitionTime = 0;
        }
    }
}
