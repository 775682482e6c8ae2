/*
 * Sets the action time model's TimeScale on each update: 0 while paused, 1 with no time effect
 * handlers, and otherwise the value of the first handler in the list. It then ages every handler
 * and drops those past their duration.
 */
using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.ActionTime;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.ActionTime
{
    public class TimeScaleUpdater : MonoBehaviour
    {
        private IActionTimeModel actionTimeModel;

        private void Awake()
        {
            actionTimeModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionTime;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.UpdateWorkflow.OnUpdateActionTimeModel += UpdateActionTime;
        }

        private void UpdateActionTime()
        {
            if (actionTimeModel.Paused)
            {
                actionTimeModel.TimeScale = 0;
                return;
            }
            List<TimeEffectHandler> timeEffectHandlers = actionTimeModel.TimeEffectHandlers;
            if (timeEffectHandlers.Count == 0)
            {
                actionTimeModel.TimeScale = 1;
                return;
            }
            
            // Only index 0 sets the scale; the rest only age. The scale is read before removal, so
            // an expired first handler still applies this frame.
            actionTimeModel.TimeScale = timeEffectHandlers[0].GetCurrentTimeScale();
            for (var i = timeEffectHandlers.Count-1; i >= 0; i--)
            {
                TimeEffectHandler handler = timeEffectHandlers[i];
                if (handler.CurrentTime > handler.Duration)
                {
                    timeEffectHandlers.RemoveAt(i);
                    continue;
                }
                // Unscaled time keeps effects ending on schedule even when the scale they set is 0
                // or small.
                handler.CurrentTime += Time.unscaledDeltaTime;
                timeEffectHandlers[i] = handler;
            }
        }
    }
}
