using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.View
{
    /// <summary>
    /// Shows the background model's current scrolling background and scrolls it each frame: the
    /// action camera's final position is written into the background model, then the background
    /// follows it when the view is applied. A background that leaves the model is hidden.
    /// </summary>
    public class ScrollingBackgroundView : MonoBehaviour
    {
        private IScrollingBackground shownBackground;

        public void Awake()
        {
            var updateWorkflow = MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.UpdateWorkflow;
            updateWorkflow.OnUpdateViewModel += UpdateWorkflow_OnUpdateViewModel;
            updateWorkflow.OnApplyView += UpdateWorkflow_OnApplyView;
        }

        private void UpdateWorkflow_OnUpdateViewModel()
        {
            var model = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model;
            var cameraPosition = model.ActionCamera.FinalState.Position;
            model.Background.CameraPositionX = cameraPosition.x;
            model.Background.CameraPositionY = cameraPosition.y;
        }

        private void UpdateWorkflow_OnApplyView()
        {
            var backgroundModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Background;
            if (backgroundModel.ScrollingBackground != shownBackground)
            {
                if (shownBackground != null)
                {
                    shownBackground.SelfVisible = false;
                }

                shownBackground = backgroundModel.ScrollingBackground;
                if (shownBackground != null)
                {
                    shownBackground.SelfVisible = true;
                }
            }

            if (shownBackground != null)
            {
                shownBackground.UpdatePosition(backgroundModel.CameraPositionX, backgroundModel.CameraPositionY);
            }
        }
    }
}
