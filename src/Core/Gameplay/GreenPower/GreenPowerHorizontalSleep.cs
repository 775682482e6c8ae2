/*
 * Sends this green power object back to its pool once the horizontal visibility model reports the
 * state CompleteRight for a point offset to its left. Awake caches the model. Update tests the
 * point every frame, and the editor gizmo draws the same offset.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.GreenPower
{
	[RequireComponent(typeof(GreenPowerObject))]
	public class GreenPowerHorizontalSleep : MonoBehaviour
	{
		[SerializeField]
		private GreenPowerObject targetGreenPowerObject;

		private IHorizontalVisibility horizontalVisibility;

		[SerializeField]
		private float additionalLeftDistance = 3.0f;

		private void Awake()
		{
			horizontalVisibility = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.HorizontalVisibility;
		}

		private void Update()
		{
			// The offset grows with world scale. For example, x 10, distance 3 and lossyScale.x 2
			// give 10 - 6 = 4. Passing the same value as both bounds tests a single point.
			var leftPosition = this.transform.position.x - additionalLeftDistance * this.transform.lossyScale.x;
			if (horizontalVisibility.GetState(leftPosition, leftPosition) == HorizontalVisibilityState.CompleteRight)
			{
				this.targetGreenPowerObject.GoBackToPool();
			}
		}

		/// <summary>
		/// Unity calls Reset when the component is added or reset. RequireComponent guarantees that
		/// a GreenPowerObject exists on the same object to fill this.
		/// </summary>
		public void Reset()
		{
			targetGreenPowerObject = GetComponent<GreenPowerObject>();
		}

		public void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;
			// Uses the same formula as Update, so the red line ends exactly at the tested point.
			Gizmos.DrawLine(this.transform.position, this.transform.position + Vector3.left * (additionalLeftDistance * this.transform.lossyScale.x));
		}
	}
}
