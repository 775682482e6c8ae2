/*
 * In Awake, moves the cape root under the player's CapeSlot and places it at offset in that slot's
 * local space. Passing false keeps the local values rather than the world pose.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class CapePositionSetter : MonoBehaviour
	{
		[SerializeField]
		private Transform capeRootPosition;

		[SerializeField]
		private Vector3 offset;

		public void Awake()
		{
			this.capeRootPosition.SetParent(MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.CapeSlot, false);
			this.capeRootPosition.localPosition = this.offset;
		}
	}
}
