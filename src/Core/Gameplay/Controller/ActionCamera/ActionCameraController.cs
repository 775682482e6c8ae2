/*
 * Exposes its inspector-assigned ActionCameraStableController through the IActionCameraController
 * interface, as the stable controller manager other code reaches it by.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public class ActionCameraController : MonoBehaviour, IActionCameraController
    {
        [SerializeField]
        private ActionCameraStableController actionCameraStableController;

        #region IActionCameraController

        public IActionCameraStableControllerManager StableControllerManager { get { return actionCameraStableController; } }

        #endregion
    }
}
