using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// A component that places or scales a target transform, its own unless one is set.
    /// </summary>
    public abstract class OutsiteTargetTransform : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTransform;

        private Transform Target
        {
            get { return targetTransform != null ? targetTransform : transform; }
        }

        protected Vector3 TargetPosition
        {
            get { return Target.position; }
            set { Target.position = value; }
        }

        public Vector3 TargetScale
        {
            set { Target.localScale = value; }
        }
    }
}
