using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// A component that moves a transform set in the inspector rather than its own.
    /// </summary>
    public abstract class OutsiteTargetTransform : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTransform;

        protected Vector3 TargetPosition
        {
            get { return targetTransform.position; }
            set { targetTransform.position = value; }
        }
    }
}
