/*
 * Adds a fixed width and translation to the action camera for as long as it is active. ApplyEffect
 * registers this component as a boost in the persistent effect container, and CancelEffect removes
 * it. The applying flag makes repeated calls to either method do nothing, so the component is
 * added at most once per apply.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.ActionCamera;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class ActionCameraPersistentEffect : MonoBehaviour, IBoostComponent<CameraState>
	{
		[SerializeField]
		private float additionalWidth;
		[SerializeField]
		private Vector3 additionalTranslation;

		/// <summary>
		/// Serialized only so the current state shows read-only in the inspector.
		/// </summary>
		[SerializeField]
		[ReadOnly]
		private bool applying;

		public bool Applying
		{
			get
			{
				return this.applying;
			}
		}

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
		/// Builds a new state on each read. Width and Position hold offsets here, not absolute
		/// camera values.
		/// </summary>
		public CameraState BoostValue
		{
			get
			{
				return new CameraState()
				{
					Width = this.additionalWidth,
					Position = this.additionalTranslation,
				};
			}
		}

		[ContextMenu("Apply")]
		public void ApplyEffect()
		{
			// Without this guard, a second apply would add this component to the container again.
			if (this.applying)
			{
				return;
			}

			this.EffectContainer.AddBoostComponent(this);

			this.applying = true;
		}

		[ContextMenu("Cancel")]
		public void CancelEffect()
		{
			if (!this.applying)
			{
				return;
			}

			this.EffectContainer.RemoveBoostComponent(this);

			this.applying = false;
		}
	}
}
