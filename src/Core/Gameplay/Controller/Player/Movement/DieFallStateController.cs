using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player dies falling through the road line: the run goes to Die, the player stops and
    /// falls under the fall gravity. Its horizontal speed is kept in SpeedXAtDeath and given back
    /// when it leaves this state.
    /// </summary>
    public class DieFallStateController : PlayerMovementStateController
    {
        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.DieFall; }
        }

        protected override void OnEnterState()
        {
            Location.SpeedXAtDeath = Location.Velocity.x;
            Location.Velocity = Vector3.zero;
            GameplayEntry.Controller.GameplayWorkflow.DispatchDie();
        }

        protected override void OnUpdate()
        {
            ApplyGravity(Parameters.FallGravity);
        }

        protected override void OnExitState()
        {
            Location.Velocity = new Vector3(Location.SpeedXAtDeath, 0, 0);
        }
    }
}
