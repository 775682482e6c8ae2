/*
 * Movement controller for one player state. Each controller names the PlayerMovementState it
 * handles and supplies handlers for changes to the main input and to the roadline safety level.
 * The handler types come from IMainInputModel and IRoadlineModel.
 */
using GALDETRO.Core.Architecture.StateMachine;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.Model;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// PlayerMovementState is an enum and therefore IConvertible, so it meets the state type
    /// constraint that IFiniteStateMachine places on U.
    /// </summary>
    public interface IPlayerMovementStateController : IFiniteStateController<IPlayerMovementStateController,PlayerMovementState> {
        PlayerMovementState PlayerMovementState { get; }
        MainInputStateChangedHandler MainInputStateChangedHanler { get; }
        RoadlineSafetyLevelChangedHandler RoadlineSafetyLevelChangedHandler { get; }
    }
}
