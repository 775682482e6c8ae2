/*
 * Camera effect contract that computes an effect state from the current stable camera state and a
 * progress value for the effect.
 */
using GALDETRO.Core.Gameplay.Model.ActionCamera;

namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public interface IEffectCameraController
    {
        CameraEffectState UpdateEffectState(CameraState currentStableState, float progress);
    }
}
