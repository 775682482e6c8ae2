using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller
{
    /// <summary>
    /// Orders each frame of the run: action time, player, action camera, view model, position
    /// followers, then the view.
    /// </summary>
    public class UpdateWorkflow : MonoBehaviour, IUpdateWorkflow
    {
        public event Action OnUpdateActionTimeModel;
        public event Action OnUpdatePlayerModel;
        public event Action OnUpdateActionCameraModel;
        public event Action OnUpdateViewModel;
        public event Action OnUpdatePositionFollow;
        public event Action OnApplyView;

        public void Update()
        {
            Raise(OnUpdateActionTimeModel);
            Raise(OnUpdatePlayerModel);
            Raise(OnUpdateActionCameraModel);
            Raise(OnUpdateViewModel);
            Raise(OnUpdatePositionFollow);
            Raise(OnApplyView);
        }

        private static void Raise(Action action)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
