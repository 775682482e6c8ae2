using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player falls under the fall gravity and runs again on landing. Down starts a dive.
    /// </summary>
    public class FallStateController : PlayerMovementStateController
    {
        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.Fall; }
        }

        protected override void OnUpdate()
        {
            ApplyGravity(Parameters.FallGravity);
            if (Landed)
            {
                SwitchTo(PlayerMovementState.Run);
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
