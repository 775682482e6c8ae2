/*
 * Applies a timed time-scale effect. Apply registers this component with the action time model for
 * duration seconds, and UpdateTimeScale returns scaleCurve's value at the progress it is given.
 * The default curve is a flat 1 across 0..1.
 */
using UnityEngine;

using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.ActionTime;
using GALDETRO.Core.Gameplay.Controller.ActionTime;



namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class TimeScaler : MonoBehaviour, IActionTimeEffectController
	{
		[SerializeField]
		private float duration = 1.0f;

		[SerializeField]
		private AnimationCurve scaleCurve = AnimationCurve.Linear(0.0f, 1.0f, 1.0f, 1.0f);

		private IActionTimeModel actionTimeModel;
		public IActionTimeModel ActionTimeModel
		{
			get
			{
				if (this.actionTimeModel == null)
				{
					this.actionTimeModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionTime;
				}
				return this.actionTimeModel;
			}
		}

		/// <summary>
		/// With the default curve, any progress returns 1.
		/// </summary>
		public float UpdateTimeScale(float progress)
		{
			return this.scaleCurve.Evaluate(progress);
		}

		public void Apply()
		{
			this.ActionTimeModel.AddEffectController(this, duration);
		}
	}
}
