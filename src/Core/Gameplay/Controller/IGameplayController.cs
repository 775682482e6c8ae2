/*
 * Controller side of a gameplay session, and the Controller member of IGameplayEntry. It gives
 * access to the lifecycle workflow and the per-frame update workflow. It also exposes the
 * controllers for the player, the roadline, the mount, the action camera and the road segment
 * paver.
 */
using GALDETRO.Core.Gameplay.Controller.Player;
using GALDETRO.Core.Gameplay.Controller.ActionCamera;

namespace GALDETRO.Core.Gameplay.Controller
{
    public interface IGameplayController
    {
        IGameplayWorkflow GameplayWorkflow { get; }
        IUpdateWorkflow UpdateWorkflow { get; }
        IPlayerController Player { get; }
        IRoadlineController Roadline { get; }
        IMountController Mount { get; }
        IActionCameraController ActionCameraController { get; }
        IRoadSegmentPaverController RoadSegmentPaverController { get; }
    }
}
