using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player dives at the dive speed under the dive gravity and runs again on landing.
    /// </summary>
    public class DiveStateController : PlayerMovementStateController
    {
        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.Dive; }
        }

        protected override void OnEnterState()
        {
            VerticalSpeed = Parameters.DiveSpeed;
        }

        protected override void OnUpdate()
        {
            ApplyGravity(Parameters.DiveGravity);
            if (Landed)
            {
                SwitchTo(PlayerMovementState.Run);
            }
        }
    }
}
