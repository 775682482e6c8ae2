/*
 * Player controller contract that exposes the movement state machine and the animation controller.
 */
using GALDETRO.Core.Gameplay.Controller.Player.Movement;

namespace GALDETRO.Core.Gameplay.Controller.Player
{
    public interface IPlayerController
    {
        IPlayerMovementStateMachine MovementStateMachine { get; }
        IPlayerAnimationController AnimationController {get;}
    }
}
