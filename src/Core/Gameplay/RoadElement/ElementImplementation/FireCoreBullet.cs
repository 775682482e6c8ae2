/*
 * Green-power projectile bound to one road element. Activate records the target, points the
 * follower at its weak point, then runs the base activation at the given position, and only that
 * target counts as a right hit.
 */
using GALDETRO.Core.Architecture.Pool;
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay.GreenPower;
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.Core.Gameplay.RoadElement.ElementImplementation
{
    public class FireCoreBullet : GreenPowerObject
    {
        [Header("FireCoreBullet")]
        [SerializeField]
        private HelperComponent.Follower follower;
        [SerializeField]
        private UnityEvent onMissedTarget;


        private IRoadElementModel targetRoadElement;



        public void Activate(Vector3 position, IRoadElementModel targetRoadElement)
        {
            this.targetRoadElement = targetRoadElement;
            // The follower gets the provider rather than a fixed position, so it tracks the weak
            // point as the element moves.
            follower.Destination = targetRoadElement.WeakPointPositionProvider;

            Activate(position);
        }
        

        public void Update()
        {
            // Invokes onMissedTarget once when the target goes inactive, for example after it
            // has returned to the pool; the bullet then has no right target.
            if(targetRoadElement != null && !targetRoadElement.ActiveSelf)
            {
                targetRoadElement = null;
                onMissedTarget.Invoke();
            }
        }

        protected override bool IsRightTarget(IRoadElementModel roadElementModel)
        {
            // Compares by reference; once Update has cleared the target after a miss, no non-null
            // element matches.
            return roadElementModel == targetRoadElement;
        }
    }
}
