/*
 * Drives the collision system from FixedUpdate, running at most one start, update and finish pass
 * per rendered frame.
 */
using UnityEngine;

namespace GALDETRO.Core.Collision
{
	public class SimpleCollisionSystemUpdater : MonoBehaviour
	{
		#region fields

		private int lastFrameNumber;

		private ISimpleCollisionSystem collisionSystem;

		#endregion	


		private void Awake()
		{
			collisionSystem = SimpleCollisionSystem.Instance;
		}

		public void FixedUpdate()
		{
			// FixedUpdate can run several times in one frame; the frame check stops repeated
			// passes.
			if (Time.frameCount != lastFrameNumber) {
				collisionSystem.StartUpdateSystem ();
				collisionSystem.UpdateSystem ();
				collisionSystem.FinishUpdateSystem ();
				lastFrameNumber = Time.frameCount;
			}
		}
	}
}
