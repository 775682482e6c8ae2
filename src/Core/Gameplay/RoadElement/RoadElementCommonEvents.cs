/*
 * Relays the model's OnHitPlayer event to an inspector-configured OrderedEventDispatcher, wired in
 * the clone callback so only clones respond.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementCommonEvents : RoadElementController
    {
        [SerializeField]
        private OrderedEventDispatcher OnHitPlayer;

        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            RoadElementModel.OnHitPlayer += OnHitPlayer.Dispatch;
        }
    }
}
