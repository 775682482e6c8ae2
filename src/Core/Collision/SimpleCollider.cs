/*
 * Base component for the shapes the collision system tracks. It registers with the system in Awake
 * and unregisters in OnDestroy. In each pass the system calls OnCollisionSystemStartUpdate to
 * recompute the shape, AddCollisionToBuffer for each hit, and OnCollisionSystemFinishUpdate to
 * swap buffers. Two lists hold this pass's and the last pass's contacts, so the system can ask
 * whether a pair touched in the previous pass.
 */
using UnityEngine;
using System.Collections.Generic;
using GALDETRO.Core.Unity.Architecture;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Collision
{
    public abstract class SimpleCollider : MonoBehaviour, ISimpleCollider 
    {
		#region fields

		[SerializeField]
		private SimpleCollisionReceiver collisionReceiver;
		[SerializeField]
		private UnityEngine.Object unityMessageObject;
		[SerializeField]
		[SimpleCollisionLayer]
		private int layer = 2;
		[Space]
		[SerializeField]
		[ReadOnly]
		private int uniqueId;
		[SerializeField]
		protected bool active = true;
		/// <summary>
		/// Value reported by ISimpleCollider.Active: the serialized flag combined with whether the
		/// component is enabled.
		/// </summary>
		private bool finalActive;

		private ISimpleCollisionSystem collisionSystem;

		private List<ISimpleCollider> currentCollisionBuffer = new List<ISimpleCollider> ();
		private List<ISimpleCollider> lastFrameCollisionBuffer = new List<ISimpleCollider> ();
		private object messageObject;

		#endregion

		#region properties

		bool ISimpleCollider.Active
		{
			get { return finalActive; }
			set
			{ 
				// Turning a collider back on clears both buffers, so contacts from before it was
				// switched off aren't seen as previous-pass collisions.
				if (!active && value)
					RefreshWhenAwake ();
				active = value;

				// isActiveAndEnabled keeps a disabled component reporting inactive even when value
				// is true.
				finalActive = isActiveAndEnabled && value;
			}
		}

		ISimpleCollisionReceiver ISimpleCollider.CollisionReceiver
		{
			get
			{
				if (collisionReceiver == null)
					return null;
				return collisionReceiver.EncapsulatedClass;
			}
		}

		int ISimpleCollider.Layer
		{
			get { return layer; }
			set { layer = value; }
		}

		string ISimpleCollider.LayerName
		{
			get { return SimpleCollisionLayerManager.Instance.GetLayerName(layer); }
		}

		int ISimpleCollider.UniqueId
		{
			get { return uniqueId; }
			set { uniqueId = value; }
		}

		object ISimpleCollider.MessageObject 
		{
			get 
            {
                // A Unity object wins over a plain one; the setter stores the value in both
                // fields, and a non-Unity value sets unityMessageObject to null, so the getter
                // falls through to messageObject.
                if (unityMessageObject != null)
                    return unityMessageObject;
                return messageObject;
            }
			set 
            {
                unityMessageObject = value as UnityEngine.Object;
                messageObject = value;
            }
		}

		public abstract Vector2 Position 
		{
			get;
		}

		public abstract float Radius 
		{
			get;
		}

		public abstract SimpleColliderShape Shape 
		{
			get;
		}

		public abstract Vector2 Size 
		{
			get;
		}

		#endregion

		#region methods


		bool ISimpleCollider.CollidePreviousFrameWith (ISimpleCollider simpleCollider)
		{
			// A linear scan, so its cost grows with the number of contacts from the last pass.
			return lastFrameCollisionBuffer.Contains (simpleCollider);
		}

		void ISimpleCollider.OnCollisionSystemFinishUpdate ()
		{
			// Менять буфер местами, т.к. старые данные нам всё ещё нужны, но теперь становятся неактуальны
			SwapCollisionBuffer ();
		}

		void ISimpleCollider.OnCollisionSystemStartUpdate ()
		{
			RecalculateShapeParameters ();
		}

		void ISimpleCollider.AddCollisionToBuffer (ISimpleCollider simpleCollider)
		{
			currentCollisionBuffer.Add (simpleCollider);
		}

		/// <summary>
		/// After the swap, lastFrameCollisionBuffer holds what was just collected, and the older
		/// list is cleared and reused for the next pass, so no lists are allocated per pass.
		/// </summary>
		private void SwapCollisionBuffer()
		{
			// Перенабивать новую инфу, но храня старую на всякий, чтобы не сравнивать параметры коллайдеров сто раз
			var temp = currentCollisionBuffer;
			currentCollisionBuffer = lastFrameCollisionBuffer;
			lastFrameCollisionBuffer = temp;

			currentCollisionBuffer.Clear ();
		}
		
		public abstract bool CollideWith (ISimpleCollider simpleCollider);
		
		public abstract RayCastResult CollideWith (SimpleRay simpleRay);


		public void Awake()
		{
			collisionSystem = SimpleCollisionSystem.Instance;
			collisionSystem.AddCollider (this);
			// Awake copies the flag directly; OnEnable sets it again when the component becomes
			// enabled.
			finalActive = active;
		}
		
		public abstract Vector2 UnscaledSize 
		{
			get;
			set;
		}
			
		public abstract float UnscaledRadius 
		{
			get;
			set;
		}

		
		protected abstract void RecalculateShapeParameters ();

		public void OnDisable()
		{
			finalActive = false;
		}
		
		public void OnEnable()
		{
			finalActive = active;
		}
		
		public void OnDestroy()
		{
			// Unregisters so the system stops updating a destroyed collider.
			collisionSystem.RemoveCollider (this);
		}

		private void RefreshWhenAwake()
		{
			lastFrameCollisionBuffer.Clear ();
			currentCollisionBuffer.Clear ();
		}
		
		#endregion
    }
}
