using UnityEngine;

namespace GALDETRO.DevTool.SceneViewUtility
{
    /// <summary>
    /// Base of the components that draw a gizmo at a target in the scene view.
    /// </summary>
    public abstract class GizmosIllustrator : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTransform;

        /// <summary>
        /// The set target, or this object's transform when none is set.
        /// </summary>
        protected Transform TargetTransform
        {
            get { return targetTransform != null ? targetTransform : transform; }
        }

        public void OnDrawGizmos()
        {
            DrawGizmos();
        }

        protected abstract void DrawGizmos();
    }
}
