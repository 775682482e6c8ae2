/*
 * Action camera state: a stable state with its stable controller, a final state, design width
 * limits and a container for persistent effects. Effect handlers are kept in a list and added with
 * a duration through AddEffectController.
 */
using System.Collections.Generic;
using GALDETRO.Core.Gameplay.Controller.ActionCamera;

namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    public interface IActionCameraModel
    {
        CameraState StableState { get; set; }
        CameraState FinalState { get; set; }
        IStableCameraController StableController { get; set; }
        /// <summary>
        /// The property is get-only, so outside code can change what the list holds but cannot
        /// replace the list itself.
        /// </summary>
        List<CameraEffectHandler> CameraEffectHandlers { get; }
        IActionCameraDesignParameters DesignParameters { get; }
        ActionCameraPersistentEffectContainer PersistentEffectContainer { get; }

        void AddEffectController(IEffectCameraController effectController, float duration);
    }
}
