using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The second jump: the player rises again at the double jump speed under the double jump
    /// gravity and falls from the top. Down starts a dive.
    /// </summary>
    public class DoubleJumpStateController : PlayerMovementStateController
    {
        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.DoubleJump; }
        }

        protected override void OnEnterState()
        {
            VerticalSpeed = Parameters.DoubleJumpSpeed;
        }

        protected override void OnUpdate()
        {
            ApplyGravity(Parameters.DoubleJumpGravity);
            if (VerticalSpeed <= 0)
            {
                SwitchTo(PlayerMovementState.Fall);
            }
        }

        protected override void OnMainInputStateChanged(MainInput input, InputState state)
        {
            if (input == MainInput.Down && state == InputState.Down)
            {
                SwitchTo(PlayerMovementState.Dive);
            }
        }
    }
}
