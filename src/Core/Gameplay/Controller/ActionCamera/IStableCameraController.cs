/*
 * Stable camera contract: it computes the next stable state from the previous one, and it is given
 * the current state when it becomes active.
 */
using GALDETRO.Core.Gameplay.Model.ActionCamera;

namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public interface IStableCameraController
    {
        CameraState UpdateStableState(CameraState lastStableState);
        void OnActive(CameraState currentStableState);
    }
}
