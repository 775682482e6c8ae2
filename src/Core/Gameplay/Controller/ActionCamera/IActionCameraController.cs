/*
 * Camera controller contract that exposes only its stable controller manager.
 */
namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public interface IActionCameraController
    {
        IActionCameraStableControllerManager StableControllerManager { get; }
    }
}
