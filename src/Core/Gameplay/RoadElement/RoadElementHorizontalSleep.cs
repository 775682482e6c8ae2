/*
 * Returns its road element to the pool once a point just right of the element has moved completely
 * off the left of the visible area, checked every frame.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementHorizontalSleep : RoadElementController
    {

        [SerializeField]
        private float additionalDistance = 2.0f;
        [SerializeField]
        private Transform rightEndTransform;


        private IHorizontalVisibility horizontalVisibility;



        private void Awake()
        {
            horizontalVisibility = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.HorizontalVisibility;
        }

        private void Update()
        {
            // The offset scales with the transform's x scale: a right end at x = 30, scale 1.5 and
            // distance 2 give 30 + 2 × 1.5 = 33. The same point is passed as both ends of the
            // queried range.
            float x = rightEndTransform.position.x + additionalDistance * rightEndTransform.lossyScale.x;
            if (horizontalVisibility.GetState(x, x) == HorizontalVisibilityState.CompleteLeft)
            {
                // Going back to the pool deactivates the object, which stops further Update calls.
                RoadElementModel.GoBackToPool();
            }
        }



        public void Reset()
        {
            rightEndTransform = GetRoadElementModelComponent().transform;
        }


        public void OnDrawGizmosSelected()
        {
            if(rightEndTransform == null)
            {
                return;
            }

            Gizmos.color = Color.red;
            Gizmos.DrawLine(rightEndTransform.position, rightEndTransform.position + (Vector3.right * (additionalDistance * rightEndTransform.lossyScale.x)));
        }
    }
}
