/*
 * A serializable set of four curves that maps a time value to a CameraState holding a width offset
 * and a translation. ActionCameraThreePhasesEffect holds one for each of its phases.
 */
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using System;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	[Serializable]
	public class ActionCameraStateCurve
	{
		[SerializeField]
		private AnimationCurve additionalWidthCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);
		[SerializeField]
		private AnimationCurve xTranslationCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);
		[SerializeField]
		private AnimationCurve yTranslationCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);
		[SerializeField]
		private AnimationCurve zTranslationCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 0.0f);

		/// <summary>
		/// The same time samples all four curves. For example, with the default flat-zero curves,
		/// time 0.5 gives Width 0 and Position (0, 0, 0).
		/// </summary>
		public CameraState Evaluate(float time)
		{
			var widthAddition = this.additionalWidthCurve.Evaluate(time);
			var translationX = this.xTranslationCurve.Evaluate(time);
			var translationY = this.yTranslationCurve.Evaluate(time);
			var translationZ = this.zTranslationCurve.Evaluate(time);

			return new CameraState()
			{
				Width = widthAddition,
				Position = new Vector3(translationX, translationY, translationZ),
			};
		}
	}
}
