/*
 * Fires an inspector event once when the player's foot point moves past a horizontal threshold
 * tied to this road element. Each time the element receives data, the threshold is recomputed and
 * the one-shot flag is cleared, so a reused element can fire again. Update then polls the player
 * location each frame.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.Model;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerPassedTriggererRE : RoadElementController
    {
        
        [SerializeField]
        private OrderedEventDispatcher playerPassed= new OrderedEventDispatcher();
        [SerializeField]
        private float offset;
        private bool triggered;
        private float thresholdX;
        private IPlayerLocation playerLocation;
        public override void OnRoadElementClone (IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {   
            playerLocation=GameplayEntry.Instance.Model.Player.Location;
            RoadElementModel.OnApplyData+=RoadElementModel_OnApplyData;
        }

        void RoadElementModel_OnApplyData (RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            triggered=false;
            // The threshold is the element's x plus the segment's x plus the offset; for example,
            // 4 + 100 + 0.5 gives 104.5.
            thresholdX= roadElementDataCommon.RoadElementTransform.PositionX+ roadSegmentModel.Position.x+offset;
        }
        public void Update ()
        {
            if(!triggered)
            {
                if(playerLocation.FootPoint.x>=thresholdX)
                {
                    playerPassed.Dispatch();
                    // The flag is set after dispatching, so the event fires only once per data
                    // application.
                    triggered=true;
                }
            }
        }
    }
}
