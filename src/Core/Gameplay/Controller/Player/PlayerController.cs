using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Controller.Player.Movement;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.Player
{
    /// <summary>
    /// Holds the player's movement state machine, made of the state controllers on this object
    /// and its children, and the animation controller. The player runs when the run starts and
    /// when it is resurrected, and falls dead when the run goes to Die.
    /// </summary>
    public class PlayerController : MonoBehaviour, IPlayerController
    {
        [SerializeField]
        private PlayerAnimationController animationController;

        private PlayerMovementStateMachine movementStateMachine;

        public IPlayerMovementStateMachine MovementStateMachine
        {
            get { return movementStateMachine; }
        }

        public IPlayerAnimationController AnimationController
        {
            get { return animationController; }
        }

        public void Awake()
        {
            var gameplayEntry = MonoBehaviourSingleton<IGameplayEntry>.Instance;
            movementStateMachine = new PlayerMovementStateMachine(
                GetComponentsInChildren<IPlayerMovementStateController>(true),
                gameplayEntry.Model.Player.Location,
                gameplayEntry.Model.MainInput,
                gameplayEntry.Model.Roadline);

            gameplayEntry.Controller.GameplayWorkflow.Initialize += StartRunning;
            gameplayEntry.Controller.GameplayWorkflow.Resurrect += StartRunning;
            gameplayEntry.Controller.GameplayWorkflow.Die += FallDead;
        }

        private void StartRunning()
        {
            movementStateMachine.SetState(PlayerMovementState.Run);
        }

        private void FallDead()
        {
            movementStateMachine.SetState(PlayerMovementState.DieFall);
        }
    }
}
