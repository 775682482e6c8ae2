/*
 * Installs the serialized stable camera controller as the temporary controller in the action
 * camera controller's manager, and removes it again. The manager is fetched from the gameplay
 * singleton on first use and cached.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Controller.ActionCamera;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class TemporaryStableActionCameraControllerSetter : MonoBehaviour
	{
		private IActionCameraStableControllerManager actionCameraStableControllerManager;
		private IActionCameraStableControllerManager ActionCameraStableControllerManager
		{
			get
			{
				if (this.actionCameraStableControllerManager == null)
				{
					this.actionCameraStableControllerManager = MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.ActionCameraController.StableControllerManager;
				}

				return this.actionCameraStableControllerManager;
			}
		}

		[SerializeField]
		private StableCameraControllerMonoBehavior controller;

		[ContextMenu("SetTemporaryController")]
		public void SetTemporaryController()
		{
			this.ActionCameraStableControllerManager.SetTemporaryController(controller);
		}

		[ContextMenu("RemoveTemporaryController")]
		public void RemoveTemporaryController()
		{
			// Takes no controller argument, so it clears whichever temporary controller the
			// manager holds, not only the one this component set.
			this.ActionCameraStableControllerManager.RemoveTemporaryController();
		}
	}
}
