/*
 * Raises its dispatcher when the model receives a message whose subject equals the configured
 * string, subscribing in the clone callback so only clones react.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementMessageHandler : RoadElementController
    {

        [RoadElementMessage]
        [SerializeField]
        private string handlingMessage;

        [SerializeField]
        private OrderedEventDispatcher onReceivedMessage = new OrderedEventDispatcher();



        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            this.RoadElementModel.OnReceivedMessage += RoadElementModel_OnReceivedMessage;
        }


        private void RoadElementModel_OnReceivedMessage(IMessage obj)
        {
            // Exact, case-sensitive string match; other subjects are ignored.
            if(obj.Subject == handlingMessage)
            {
                onReceivedMessage.Dispatch();
            }
        }
    }
}
