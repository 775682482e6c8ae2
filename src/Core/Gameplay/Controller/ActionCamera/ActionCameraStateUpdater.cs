/*
 * On each action camera model update, asks the stable controller for the next stable state, layers
 * the active camera effect handlers and the persistent effect container on top, and stores both
 * the stable and the final state in the model. Effects never feed back into the stable state, so
 * the next tick starts from the unaffected camera.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public class ActionCameraStateUpdater :MonoBehaviour
    {
        private IActionCameraModel actionCameraModel;

        private void Awake()
        {
            actionCameraModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionCamera;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.UpdateWorkflow.OnUpdateActionCameraModel += UpdateActionCamera;
        }

        
        private void UpdateActionCamera()
        {
            CameraState stableState = UpdateStableState();
            var finalState = stableState;

            var handlers = actionCameraModel.CameraEffectHandlers;
            // Runs backwards so RemoveAt does not shift entries still to be visited. Each handler
            // gets the same stableState as input, but the results stack: width 10 with multiplier
            // 1.2 and addition 1 hands 13 to the next handler.
            for (var i = handlers.Count-1; i >= 0; i--)
            {
                var handler = handlers[i];
                CameraEffectState currentState = handler.GetCurrentEffectState(stableState);

                finalState.Width *= currentState.WidthMultiplier;
                finalState.Width += currentState.WidthAddition;
                finalState.Position += currentState.PositionTranslation;
                
                // A handler past its duration still applies this frame and is removed afterwards.
                if (handler.CurrentTime >= handler.Duration)
                {
                    handlers.RemoveAt(i);
                    continue;
                }

                handler.CurrentTime += Time.deltaTime;
                // Writes the copy back so the advanced CurrentTime is kept in the list.
                handlers[i] = handler;
            }


            CameraState persistentAffect = actionCameraModel.PersistentEffectContainer.BoostedValue;
            finalState.Position += persistentAffect.Position;
            finalState.Width += persistentAffect.Width;
    
            actionCameraModel.StableState = stableState;
            actionCameraModel.FinalState = finalState;
        }

        private CameraState UpdateStableState()
        {
            if (actionCameraModel.StableController == null)
            {
                // With no stable controller, the camera keeps its last stable state.
                return actionCameraModel.StableState;
            }
            return actionCameraModel.StableController.UpdateStableState(actionCameraModel.StableState);
        }
    }
}
