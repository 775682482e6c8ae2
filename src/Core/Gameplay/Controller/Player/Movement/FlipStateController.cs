using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player turns over to the other side of the road line: after the flip duration Flipped
    /// changes and the player runs again.
    /// </summary>
    public class FlipStateController : PlayerMovementStateController
    {
        private float flipTime;

        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.Flip; }
        }

        protected override void OnEnterState()
        {
            flipTime = 0;
            VerticalSpeed = 0;
        }

        protected override void OnUpdate()
        {
            flipTime += Time.deltaTime;
            if (flipTime >= Parameters.FlipDuration)
            {
                Location.Flipped = !Location.Flipped;
                SwitchTo(PlayerMovementState.Run);
            }
        }
    }
}
