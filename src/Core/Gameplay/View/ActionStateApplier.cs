using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.View
{
    /// <summary>
    /// Applies the action camera's final state to the scene camera, its width as the view's
    /// width, and the action time scale to the game's time. The run starts from the camera as
    /// placed in the scene, at the normal width.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class ActionStateApplier : MonoBehaviour
    {
        private Camera viewCamera;

        public void Awake()
        {
            viewCamera = GetComponent<Camera>();
            var entry = MonoBehaviourSingleton<IGameplayEntry>.Instance;
            entry.Controller.GameplayWorkflow.Initialize += GameplayWorkflow_Initialize;
            entry.Controller.UpdateWorkflow.OnApplyView += UpdateWorkflow_OnApplyView;
        }

        private void GameplayWorkflow_Initialize()
        {
            var actionCamera = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionCamera;
            actionCamera.StableState = new CameraState { Position = transform.position, Width = actionCamera.DesignParameters.WidthNormal };
            actionCamera.FinalState = actionCamera.StableState;
        }

        private void UpdateWorkflow_OnApplyView()
        {
            var model = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model;
            var finalState = model.ActionCamera.FinalState;
            transform.position = finalState.Position;
            viewCamera.orthographicSize = finalState.Width / viewCamera.aspect / 2;
            Time.timeScale = model.ActionTime.TimeScale;
        }
    }
}
