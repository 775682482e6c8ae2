/*
 * Shakes the camera. Vibrate registers this component with the action camera model for duration
 * seconds. Each UpdateEffectState call returns a new random offset inside a circle of radius
 * magnitude. The offset lies in x/y only, because the Vector2 converts to a Vector3 with z set to
 * 0. Progress is ignored.
 */
using GALDETRO.Core.Gameplay.Controller.ActionCamera;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using System;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class CameraVibrator : MonoBehaviour, IEffectCameraController
	{
		[SerializeField]
		private float duration = 0.2f;
		[SerializeField]
		private float magnitude = 0.1f;

		public CameraEffectState UpdateEffectState(CameraState currentStableState, float progress)
		{
			// For example, magnitude 0.1 keeps every offset within 0.1 units of the stable
			// position.
			Vector3 position = UnityEngine.Random.insideUnitCircle * this.magnitude;
			return new CameraEffectState()
			{
				WidthAddition = 0.0f,
				WidthMultiplier = 1.0f,
				PositionTranslation = position,
			};
		}

		public void Vibrate()
		{
			GALDETRO.Core.Architecture.MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionCamera.AddEffectController(this, this.duration);
		}
	}
}
