/*
 * Switches the player's movement state machine to an inspector-chosen state when Switch is called.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Controller.Player.Movement;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerSwitchToState : MonoBehaviour
    {
        [SerializeField] private PlayerMovementState targetState;

        private IPlayerMovementStateMachine playerMovementStateMachine;
        public IPlayerMovementStateMachine PlayerMovementStateMachine
        {
            get
            {
                // Taken from the gameplay Controller rather than the Model, and cached after the
                // first lookup.
                if (playerMovementStateMachine == null)
                {
                    playerMovementStateMachine = MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.Player.MovementStateMachine;
                }
                return playerMovementStateMachine;
            }
        }

        /// <summary>
        /// Every call sets the state again. Nothing here checks whether the machine is already in
        /// targetState.
        /// </summary>
        public void Switch() => PlayerMovementStateMachine.SetState(targetState);
    }
}
