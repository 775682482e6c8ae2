using System;
using System.Collections.Generic;
using GALDETRO.Core.Gameplay.Controller.ActionCamera;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    /// <summary>
    /// The camera state of the run: the stable state that a stable controller follows, the final
    /// state after the effects, the timed effects and the persistent ones. A controller that
    /// becomes the stable controller is told the current stable state.
    /// </summary>
    [Serializable]
    public class ActionCameraModel : IActionCameraModel
    {
        [SerializeField]
        private ActionCameraDesignParameters designParameters = new ActionCameraDesignParameters();

        private IStableCameraController stableController;
        private readonly List<CameraEffectHandler> cameraEffectHandlers = new List<CameraEffectHandler>();
        private readonly ActionCameraPersistentEffectContainer persistentEffectContainer = new ActionCameraPersistentEffectContainer();

        public CameraState StableState { get; set; }

        public CameraState FinalState { get; set; }

        public IStableCameraController StableController
        {
            get { return stableController; }
            set
            {
                stableController = value;
                if (stableController != null)
                {
                    stableController.OnActive(StableState);
                }
            }
        }

        public List<CameraEffectHandler> CameraEffectHandlers
        {
            get { return cameraEffectHandlers; }
        }

        public IActionCameraDesignParameters DesignParameters
        {
            get { return designParameters; }
        }

        public ActionCameraPersistentEffectContainer PersistentEffectContainer
        {
            get { return persistentEffectContainer; }
        }

        public void AddEffectController(IEffectCameraController effectController, float duration)
        {
            cameraEffectHandlers.Add(new CameraEffectHandler(effectController, duration));
        }
    }
}
