/*
 * Plays a timed camera effect. Apply registers this component with the action camera model for
 * duration seconds. The model then passes a progress value to UpdateEffectState, which samples
 * four curves to get a width addition and an x/y/z translation. Every curve defaults to a flat
 * zero, so an unedited component changes nothing. The width multiplier is fixed at 1, and the
 * stable camera state passed in is not used.
 */
using UnityEngine;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using GALDETRO.Core.Gameplay.Controller.ActionCamera;

using GALDETRO.Core.Architecture;


namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class ActionCameraEffect : MonoBehaviour, IEffectCameraController
	{
		[SerializeField]
		private float duration = 1.0f;

		[SerializeField]
		private AnimationCurve additionalWidthCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);
		[SerializeField]
		private AnimationCurve xTranslationCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);
		[SerializeField]
		private AnimationCurve yTranslationCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);
		[SerializeField]
		private AnimationCurve zTranslationCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);

		private IActionCameraModel actionCameraModel;
		/// <summary>
		/// Fetched from the gameplay singleton on first access and cached afterwards, so it is only
		/// resolved when Apply first runs.
		/// </summary>
		public IActionCameraModel ActionCameraModel
		{
			get
			{
				if (this.actionCameraModel == null)
				{
					this.actionCameraModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionCamera;
				}

				return this.actionCameraModel;
			}
		}

		/// <summary>
		/// Each curve is evaluated at the raw progress. With the default curves, any progress gives
		/// zero width and a zero translation.
		/// </summary>
		public CameraEffectState UpdateEffectState(CameraState currentStableState, float progress)
		{
			float x = this.xTranslationCurve.Evaluate(progress);
			float y = this.yTranslationCurve.Evaluate(progress);
			float z = this.zTranslationCurve.Evaluate(progress);
			float widthAddtion = this.additionalWidthCurve.Evaluate(progress);

			return new CameraEffectState()
			{
				WidthAddition = widthAddtion,
				PositionTranslation = new Vector3(x, y, z),
				WidthMultiplier = 1.0f,
			};
		}

		/// <summary>
		/// ContextMenu lets the effect be fired from the inspector for testing.
		/// </summary>
		[ContextMenu("Apply")]
		public void Apply()
		{
			this.ActionCameraModel.AddEffectController(this, this.duration);
		}
	}
}
