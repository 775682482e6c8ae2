/*
 * Per-frame update hooks, given as events: action time, player, action camera, view model,
 * position follow and apply view. Each subscriber attaches to the hook for the phase in which it
 * should run.
 */
using System;

namespace GALDETRO.Core.Gameplay.Controller
{
    public interface IUpdateWorkflow
    {
        event Action OnUpdateActionTimeModel;
        event Action OnUpdatePlayerModel;

        event Action OnUpdateActionCameraModel;
        event Action OnUpdateViewModel;
        event Action OnUpdatePositionFollow;
        event Action OnApplyView;
    }
}
