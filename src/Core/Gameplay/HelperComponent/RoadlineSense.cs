/*
 * Fires an inspector event once when a target's height relative to the roadline crosses a set
 * distance, either by dropping to it or by rising to it. The roadline model is fetched lazily, and
 * ResetTrigger arms the event again.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.HelperClasses;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class RoadlineSense:OutsiteTargetTransform
    {
        [SerializeField]
        private float triggeringDistance=1;
        private enum ComparisionType
        {
            Greater,
            Lesser
        }
        [SerializeField]
        private ComparisionType comparisonType=ComparisionType.Lesser;
        [SerializeField]
        private OrderedEventDispatcher inRangeEvent=new OrderedEventDispatcher();
        private bool alreadyTriggered;

        private IRoadlineModel roadlineModel;
        public IRoadlineModel RoadlineModel {
            get {
                if(roadlineModel==null)
                {
                    roadlineModel=GameplayEntry.Instance.Model.Roadline;
                }
                return roadlineModel;
            }
        }
        public void Update()
        {
            if(!alreadyTriggered&&IsInRange())
            {
                inRangeEvent.Dispatch();
                alreadyTriggered=true;
            }
        }
        private bool IsInRange()
        {
            if(comparisonType==ComparisionType.Lesser)
            {
                // Fires when the height above the roadline is at or below the distance: target y
                // 3, roadline y 2 and distance 1 give 1 <= 1, so it fires.
                return TargetPosition.y- RoadlineModel.YPosition<=triggeringDistance;
            }
            else
            {
                // Greater mode fires at or beyond the distance, so the same numbers also fire
                // here.
                return TargetPosition.y-RoadlineModel.YPosition>=triggeringDistance;
            }
        }
        public void ResetTrigger()
        {
            alreadyTriggered=false;
        }
    }
}
