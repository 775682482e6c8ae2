using System.Collections.Generic;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// Switches between the player's movement state controllers, one per state. Only the current
    /// controller hears the main input and the road line safety changes; the player location
    /// takes the new state before the new controller enters, so MovementStateChanged is raised on
    /// each switch. A state without a controller is refused with a warning.
    /// </summary>
    public class PlayerMovementStateMachine : IPlayerMovementStateMachine
    {
        private readonly Dictionary<PlayerMovementState, IPlayerMovementStateController> controllers = new Dictionary<PlayerMovementState, IPlayerMovementStateController>();
        private readonly IPlayerLocation playerLocation;
        private readonly IMainInputModel mainInput;
        private readonly IRoadlineModel roadline;
        private IPlayerMovementStateController currentController;

        public PlayerMovementStateMachine(IEnumerable<IPlayerMovementStateController> stateControllers, IPlayerLocation playerLocation, IMainInputModel mainInput, IRoadlineModel roadline)
        {
            foreach (var stateController in stateControllers)
            {
                controllers[stateController.PlayerMovementState] = stateController;
            }

            this.playerLocation = playerLocation;
            this.mainInput = mainInput;
            this.roadline = roadline;
        }

        public PlayerMovementState CurrentState
        {
            get { return currentController == null ? PlayerMovementState.Unknown : currentController.PlayerMovementState; }
        }

        public void SetState(PlayerMovementState state)
        {
            IPlayerMovementStateController nextController;
            if (!controllers.TryGetValue(state, out nextController))
            {
                GALDETROLog.LogWarning("No controller for the movement state " + state);
                return;
            }

            if (nextController == currentController)
            {
                return;
            }

            if (currentController != null)
            {
                mainInput.StateChanged -= currentController.MainInputStateChangedHanler;
                roadline.SafetyLevelChanged -= currentController.RoadlineSafetyLevelChangedHandler;
                currentController.OnExit();
            }

            currentController = nextController;
            mainInput.StateChanged += currentController.MainInputStateChangedHanler;
            roadline.SafetyLevelChanged += currentController.RoadlineSafetyLevelChangedHandler;
            playerLocation.MovementState = state;
            currentController.OnEnter();
        }
    }
}
