using GALDETRO.Core.Architecture.StateMachine;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player's movement states, one controller each.
    /// </summary>
    public interface IPlayerMovementStateMachine : IFiniteStateMachine<IPlayerMovementStateController, PlayerMovementState>
    {
    }
}
