/*
 * Forwards a road element's hit-player event to a dispatcher set up in the inspector, so scene
 * objects can react when the player collides with this element.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class HitPlayerTriggerRE : RoadElementController
    {
        [SerializeField]
        private OrderedEventDispatcher onHitPlayerEvent=new OrderedEventDispatcher();
        public override void OnRoadElementClone (IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            base.OnRoadElementClone (originalRoadElementModel,originalRoadElementController);
            // Only clones subscribe here, so an original element that is never cloned does not
            // forward hits.
            RoadElementModel.OnHitPlayer+=RoadElementModel_OnHitPlayer;
        }
        void RoadElementModel_OnHitPlayer ()
        {
            onHitPlayerEvent.Dispatch();
        }
    }
}
