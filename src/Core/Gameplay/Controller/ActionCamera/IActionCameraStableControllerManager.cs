/*
 * Lets callers replace the stable camera controller for a time and later remove that replacement.
 */
namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public interface IActionCameraStableControllerManager
    {
        void SetTemporaryController(IStableCameraController stableController);
        void RemoveTemporaryController();
    }
}
