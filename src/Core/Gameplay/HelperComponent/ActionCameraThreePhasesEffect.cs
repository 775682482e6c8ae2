/*
 * Moves the camera offset through open, loop and close phases. ApplyEffect registers this
 * component with the persistent effect container and starts Open. Each read of BoostValue samples
 * the current phase's curve at elapsed time divided by that phase's length, clamped to 0..1, and
 * then adds Time.deltaTime. Time therefore advances once per read, not per Update. Open becomes
 * Loop after its duration, and Loop restarts every period. Close ends with CancelEffectImmediate,
 * which removes the component from the container and returns it to Sleep.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using System;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class ActionCameraThreePhasesEffect : MonoBehaviour, IBoostComponent<CameraState>
	{
		/// <summary>
		/// Sleep marks a component that is not registered. Reading BoostValue in this phase throws.
		/// </summary>
		public enum EffectPhase : int
		{
			Sleep,
			Open,
			Loop,
			Close,
		}

		[Header("Open phase")]
		[SerializeField]
		private float openPhaseDuration;
		[SerializeField]
		private ActionCameraStateCurve openCameraStateCurve = new ActionCameraStateCurve();

		[Header("Loop phase")]
		[SerializeField]
		private float loopPhasePeriod = 1.0f;
		[SerializeField]
		private ActionCameraStateCurve loopCameraStateCurve = new ActionCameraStateCurve();

		[Header("Loop phase")]
		[SerializeField]
		private float closePhaseDuration;
		[SerializeField]
		private ActionCameraStateCurve closeCameraStateCurve = new ActionCameraStateCurve();

		[SerializeField]
		[ReadOnly]
		private EffectPhase currentPhase;

		private ActionCameraPersistentEffectContainer effectContainer;
		private ActionCameraPersistentEffectContainer EffectContainer
		{
			get
			{
				if (effectContainer == null)
				{
					effectContainer = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionCamera.PersistentEffectContainer;
				}
				return effectContainer;
			}
		}

		/// <summary>
		/// Seconds spent in the current phase. It is only advanced inside the BoostValue getter.
		/// </summary>
		private float timeTracker;

		public CameraState BoostValue
		{
			get
			{
				var result = new CameraState();
				switch (this.currentPhase)
				{
					case EffectPhase.Sleep:
						throw new InvalidOperationException();
					case EffectPhase.Open:
						{
							// For example, openPhaseDuration 0.5 and timeTracker 0.25 sample the
							// open curve at 0.5.
							result = this.openCameraStateCurve.Evaluate(Mathf.Clamp01(this.timeTracker / this.openPhaseDuration));

							// The switch happens after sampling, so the read that crosses the
							// duration still returns the curve's end value. The tracker is reset
							// and then advanced, so the first loop read sees one deltaTime.
							if (this.timeTracker >= this.openPhaseDuration)
							{
								this.currentPhase = EffectPhase.Loop;
								this.timeTracker = 0.0f;
							}

							this.timeTracker += Time.deltaTime;
						}
						break;
					case EffectPhase.Loop:
						{
							result = loopCameraStateCurve.Evaluate(Mathf.Clamp01(this.timeTracker / this.loopPhasePeriod));

							// The loop wraps. For example, with period 1 and tracker 1.02, the
							// curve is sampled at 1 and the tracker restarts at 0 plus deltaTime.
							if (this.timeTracker >= loopPhasePeriod)
							{
								this.timeTracker = 0.0f;
							}

							this.timeTracker += Time.deltaTime;
						}
						break;
					case EffectPhase.Close:
						{
							result = this.closeCameraStateCurve.Evaluate(Mathf.Clamp01(this.timeTracker / this.closePhaseDuration));

							// The component is removed from the container from inside the getter,
							// but this read still returns the close curve's value.
							if (this.timeTracker >= this.closePhaseDuration)
							{
								this.CancelEffectImmediate();
							}

							this.timeTracker += Time.deltaTime;
						}
						break;
					default:
						break;
				}

				return result;
			}
		}

		[ContextMenu("Apply")]
		public void ApplyEffect()
		{
			// Calling again while active restarts the open phase; the container holds it once.
			this.currentPhase = EffectPhase.Open;
			this.timeTracker = 0.0f;

			EffectContainer.AddBoostComponent(this);
		}

		[ContextMenu("Cancel")]
		public void CancelEffect()
		{
			// Does not unregister. The container keeps reading BoostValue until the close phase
			// runs out and removes the component.
			this.currentPhase = EffectPhase.Close;
			this.timeTracker = 0.0f;
		}


		[ContextMenu("Cancel immediate")]
		public void CancelEffectImmediate()
		{
			this.EffectContainer.RemoveBoostComponent(this);
			this.currentPhase = EffectPhase.Sleep;
		}
	}
}
