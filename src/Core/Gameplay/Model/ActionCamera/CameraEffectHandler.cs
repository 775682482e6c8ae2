/*
 * Pairs a camera effect controller with its duration and elapsed time, and turns the elapsed time
 * into a progress value for the controller.
 */
using GALDETRO.Core.Gameplay.Controller.ActionCamera;

namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    /// <summary>
    /// A running camera effect and how far it has gone.
    /// </summary>
    public struct CameraEffectHandler : IEffectHandler<IEffectCameraController>
    {
        public CameraEffectHandler(IEffectCameraController effectController, float duration)
        {
            EffectController = effectController;
            Duration = duration;
            CurrentTime = 0;
        }

        public IEffectCameraController EffectController { get; private set; }
        public float Duration { get; private set; }
        /// <summary>
        /// Being a struct kept in a List, any element read from the list is a copy, so an advanced
        /// CurrentTime must be written back.
        /// </summary>
        public float CurrentTime { get; set; }

        public CameraEffectState GetCurrentEffectState(CameraState currentStableState)
        {
            // Progress is CurrentTime / Duration, e.g. 0.5 after 1 s of a 2 s effect. A duration
            // of 0 or less passes 1 and so avoids a division by zero. Progress is not clamped.
            return EffectController.UpdateEffectState(currentStableState, Duration > 0 ? CurrentTime / Duration : 1);
        }
    }
}
