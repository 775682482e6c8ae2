/*
 * Takes collision enter and exit calls through ISimpleCollisionReceiver and raises each one twice:
 * first to the C# events that code subscribes to, then to the UnityEvents set in the inspector.
 * The component is its own encapsulated class, so a collider's CollisionReceiver resolves to this
 * component.
 */
using UnityEngine.Events;
using UnityEngine;

using GALDETRO.Core.Unity.Architecture;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Collision
{
	public class SimpleCollisionReceiver : ClassEncapsulator<ISimpleCollisionReceiver>, ISimpleCollisionReceiver 
	{
		#region fields
		[SerializeField]
		private SimpleCollsionEnterEvent collsionEnterEvent = new SimpleCollsionEnterEvent ();

		[SerializeField]
		private SimpleCollsionEnterEvent collsionExitEvent = new SimpleCollsionEnterEvent ();

		#endregion

		#region methods

			#region ISimpleCollisionReceiver
			public event SimpleCollisionHandler OnCollisionEnter;
			public event SimpleCollisionHandler OnCollisionExit;

			void ISimpleCollisionReceiver.EnterCollision (ISimpleCollider ourCollider, ISimpleCollider theirCollider)
			{
				// The null check avoids throwing when there are no subscribers; the UnityEvent
				// fires either way.
				if (OnCollisionEnter != null) {
					OnCollisionEnter (ourCollider, theirCollider);
				}

				collsionEnterEvent.Invoke (ourCollider, theirCollider);
			}

			void ISimpleCollisionReceiver.ExitCollsion (ISimpleCollider ourCollider, ISimpleCollider theirCollider)
			{
				if (OnCollisionExit != null) {
					OnCollisionExit (ourCollider, theirCollider);
				}

				collsionExitEvent.Invoke (ourCollider, theirCollider);
			}
			#endregion

		protected override ISimpleCollisionReceiver GetEncapsulatedClass ()
			{
				return this;
			}

		#endregion
	}

	/// <summary>
	/// Serializable so the inspector can show an event with two collider arguments; it is used for
	/// both enter and exit.
	/// </summary>
	[System.Serializable]
	internal class SimpleCollsionEnterEvent : UnityEvent<ISimpleCollider, ISimpleCollider>
	{
	}
}
