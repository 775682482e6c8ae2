/*
 * Turns collisions reported by the sibling SimpleCollisionReceiver into road element model events,
 * choosing the event by the other collider's layer name.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay.GreenPower;
using UnityEngine;


namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// This component provides a fast way to dispatch a collision event.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(SimpleCollisionReceiver))]
    public class RoadElementCollisionEventsDispatcher : RoadElementController
    {
        [SerializeField]
        [ReadOnly]
        private SimpleCollisionReceiver simpleCollisionReceiver;



        public void Reset()
        {
            // Runs when the component is reset in the editor and caches the receiver that
            // RequireComponent guarantees is present.
            simpleCollisionReceiver = GetComponent<SimpleCollisionReceiver>();
        }


        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            base.OnRoadElementClone(originalRoadElementModel, originalRoadElementController);

            // Subscribed only in the clone callback, so only clones made by RoadElementModel.Clone
            // dispatch collision events.
            simpleCollisionReceiver.OnCollisionEnter += SimpleCollisionReceiver_OnCollisionEnter;
        }

        private void SimpleCollisionReceiver_OnCollisionEnter(ISimpleCollider ourCollider, ISimpleCollider theirCollider)
        {
            switch(theirCollider.LayerName)
            {
                case "Player":
                    RoadElementModel.DispatchHitPlayerEvent();
                    break;
                case "GreenPower":
                    // Stays null when the other collider's message object is not an
                    // IGreenPowerObject, and that null is what gets dispatched. Layers other than
                    // Player and GreenPower are ignored.
                    IGreenPowerObject greenPower = theirCollider.MessageObject as IGreenPowerObject;
                    RoadElementModel.DispatchHitGreenPowerEvent(greenPower);
                    break;
                default:
                    break;
            }
        }






    }
}
