/*
 * Keeps the player on the road line while running and turns an Up press into a jump. Entering
 * snaps the foot point's height onto the road line and stops any vertical speed.
 */
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player runs on the road line; pressing Up starts a jump.
    /// </summary>
    public class RunStateController : PlayerMovementStateController
    {
        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.Run; }
        }

        protected override void OnEnterState()
        {
            var footPoint = Location.FootPoint;
            // Only y changes, so the player keeps its horizontal place, and a landing that went
            // past the line is pulled back onto it.
            footPoint.y = GameplayEntry.Model.Roadline.YPosition;
            Location.FootPoint = footPoint;
            VerticalSpeed = 0;
        }

        protected override void OnMainInputStateChanged(MainInput input, InputState state)
        {
            if (input == MainInput.Up && state == InputState.Down)
            {
                SwitchTo(PlayerMovementState.Jump);
            }
        }
    }
}
