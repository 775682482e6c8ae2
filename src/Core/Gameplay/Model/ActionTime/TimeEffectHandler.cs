/*
 * Pairs a time-scale effect controller with its duration and elapsed time, and asks the controller
 * for the time scale at the current progress.
 */
using GALDETRO.Core.Gameplay.Controller.ActionTime;

namespace GALDETRO.Core.Gameplay.Model.ActionTime
{
    /// <summary>
    /// A running time-scale effect and how far it has gone.
    /// </summary>
    public struct TimeEffectHandler : IEffectHandler<IActionTimeEffectController>
    {
        public TimeEffectHandler(IActionTimeEffectController effectController, float duration)
        {
            EffectController = effectController;
            Duration = duration;
            CurrentTime = 0;
        }

        public IActionTimeEffectController EffectController { get; private set; }
        public float Duration { get; private set; }
        public float CurrentTime { get; set; }

        public float GetCurrentTimeScale()
        {
            // For a 4 s effect at 1 s the controller gets 0.25. A duration of 0 or less gives 1,
            // so the controller receives its end value at once.
            return EffectController.UpdateTimeScale(Duration > 0 ? CurrentTime / Duration : 1);
        }
    }
}
