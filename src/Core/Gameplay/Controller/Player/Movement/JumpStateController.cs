using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player rises at the jump speed under the jump gravity and falls from the top. Up
    /// starts a double jump, Down a dive.
    /// </summary>
    public class JumpStateController : PlayerMovementStateController
    {
        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.Jump; }
        }

        protected override void OnEnterState()
        {
            VerticalSpeed = Parameters.JumpSpeed;
        }

        protected override void OnUpdate()
        {
            ApplyGravity(Parameters.JumpGravity);
            if (VerticalSpeed <= 0)
            {
                SwitchTo(PlayerMovementState.Fall);
            }
        }

        protected override void OnMainInputStateChanged(MainInput input, InputState state)
        {
            if (state != InputState.Down)
            {
                return;
            }

            if (input == MainInput.Up)
            {
                SwitchTo(PlayerMovementState.DoubleJump);
            }
            else if (input == MainInput.Down)
            {
                SwitchTo(PlayerMovementState.Dive);
            }
        }
    }
}
