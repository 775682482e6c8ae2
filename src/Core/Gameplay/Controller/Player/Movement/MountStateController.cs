using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// The player rides the mount: its foot point stays on the mount point.
    /// </summary>
    public class MountStateController : PlayerMovementStateController
    {
        public override PlayerMovementState PlayerMovementState
        {
            get { return PlayerMovementState.Mount; }
        }

        protected override void OnEnterState()
        {
            VerticalSpeed = 0;
        }

        protected override void OnUpdate()
        {
            Location.FootPoint = GameplayEntry.Model.Mount.MountPoint;
        }
    }
}
