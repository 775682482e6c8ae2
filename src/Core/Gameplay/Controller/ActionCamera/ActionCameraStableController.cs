/*
 * Chooses which stable camera controller drives the action camera model: the normal one, or the
 * flipped one while the player is flipped. A temporary controller can override both.
 * currentController holds the flip-based choice, and the model's StableController shows the
 * temporary controller while one is set, otherwise currentController. Awake needs the gameplay
 * entry singleton and its model to exist already.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public class ActionCameraStableController : MonoBehaviour, IActionCameraStableControllerManager
    {
        /// <summary>
        /// These are serialized as the concrete component so they can be assigned in the inspector.
        /// Awake copies them into the interface fields used everywhere else.
        /// </summary>
        [SerializeField]
        private OnRoadStableCameraController normalControllerEncapsulator;
        [SerializeField]
        private OnRoadStableCameraController flippedControllerEncapsulator;

        private IActionCameraModel actionCameraModel;
        private IStableCameraController normalController;
        private IStableCameraController flippedController;
        private IStableCameraController currentController;
        /// <summary>
        /// Non-null while an override is active; SetController then updates only currentController.
        /// </summary>
        private IStableCameraController temporaryController;
        private IPlayerLocation playerLocation;

        #region IActionCameraStableControllerManager
        public IPlayerLocation PlayerLocation { get { return playerLocation; } }
        public IActionCameraModel ActionCameraModel { get { return actionCameraModel; } }
        #endregion

        public void Awake()
        {
            normalController = normalControllerEncapsulator;
            flippedController = flippedControllerEncapsulator;
            actionCameraModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionCamera;
            playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
            
            // Gives the model a controller before any flip event arrives.
            SetController(normalController);
            
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.MovementStateChanged += Location_MovementStateChanged;
		    MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.FlippedStateChanged += Location_FlippedStateChanged;
		}

		private void Location_FlippedStateChanged()
        {
			if (PlayerLocation.Flipped) {
				SetController(flippedController);
			} else {
				SetController(normalController);
			}
		}

		private void Location_MovementStateChanged(PlayerMovementState oldState, PlayerMovementState newState)
        {
			// A Flip movement state toggles the controller without reading the Flipped flag, while
			// the flag handler picks from the flag itself.
			if (newState == PlayerMovementState.Flip) {
				SwapController();
				return;
			}
        }

		private void SwapController()
        {
			// Reference comparison: from normal it goes to flipped, and from anything else back to
			// normal.
			if (currentController == normalController) {
				SetController(flippedController);
			} else {
				SetController(normalController);
			}
		}

		private void SetController(IStableCameraController controller)
        {
			currentController = controller;
			if (temporaryController == null) {
				ActionCameraModel.StableController = currentController;
			}
        }
        #region IActionCameraStableControllerManager

        public void SetTemporaryController(IStableCameraController stableController)
        {
            temporaryController = stableController;
            ActionCameraModel.StableController = stableController;
        }

        public void RemoveTemporaryController()
        {
            // Restores the flip-based choice, including any change made while the override was
            // active.
            temporaryController = null;
            ActionCameraModel.StableController = currentController;
        }

        #endregion
    }
}
