/*
 * Road element controller that logs when its model reports hitting the player or a green power
 * object.
 */
using GALDETRO.Core.Gameplay.GreenPower;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestRoadElementControllerCollision : RoadElementController
    {
        /// <summary>
        /// The handlers are attached when this controller is cloned, so only clones log hits. This
        /// override does not call the base implementation.
        /// </summary>
        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            RoadElementModel.OnHitPlayer += RoadElementModel_OnHitPlayer;
            RoadElementModel.OnHitGreenPower += RoadElementModel_OnHitGreenPower;
        }

        private void RoadElementModel_OnHitGreenPower(IGreenPowerObject greenPowerObject)
        {
            GALDETROLog.Log("Hit green power");
        }

        private void RoadElementModel_OnHitPlayer()
        {
            GALDETROLog.Log("Hit player");
        }
    }
}
