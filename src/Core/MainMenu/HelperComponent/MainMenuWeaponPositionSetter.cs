/*
 * In Awake, moves the weapon root under the character box's weapon slot while keeping its local
 * transform, then places it at the configured local offset.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu.HelperComponent
{
	public class MainMenuWeaponPositionSetter : MonoBehaviour
	{
		[SerializeField]
		private Transform weaponRootPosition;

		[SerializeField]
		private Vector3 offset;

		
		public void Awake ()
		{
			weaponRootPosition.SetParent(MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.WeaponSlot, false);
			weaponRootPosition.localPosition = offset;
		}
	}
}
