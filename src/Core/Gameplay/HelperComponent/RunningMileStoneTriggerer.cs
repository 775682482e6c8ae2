/*
 * Relays the milestone tracker's new-milestone event to a dispatcher set up in the inspector,
 * subscribing once in Awake so scene objects can react to each milestone.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class RunningMileStoneTriggerer : MonoBehaviour
    {
        [SerializeField]
        private OrderedEventDispatcher onNewMileStone=new OrderedEventDispatcher();
        public void Awake()
        {
            GameplayEntry.Instance.Service.RunningMileStoneTracker.OnNewMileStone+=RunningMileStoneTracker_OnNewMileStone;
        }

        void RunningMileStoneTracker_OnNewMileStone ()
        {
            onNewMileStone.Dispatch();
        }
    }
}
