/*
 * Scene container for the main menu character display. It holds the slot transforms where cape and
 * weapon objects are placed, plus the components that load the character, play its drop-in and
 * load the weapon, pet and cape. Each is exposed through an interface-typed getter.
 */
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterBox : MonoBehaviour, ICharacterBox
	{
		[Header("Slots")]
		[SerializeField]
		private Transform capeSlot;
		
		[SerializeField]
		private Transform weaponSlot;
		
		[Header("Character")]
		[SerializeField]
		private Transform characterFootPointSlot;
		
		[SerializeField]
		private CharacterBoxChracterViewLoader characterBoxChracterViewLoader;

		[SerializeField]
		private CharacterAppearing characterAppearing;
	
		[Header("Other")]
		[SerializeField]
		private MainMenuWeaponLoader mainMenuWeaponLoader;
	
		[SerializeField]
		private MainMenuPetLoader mainMenuPetLoader;

		[SerializeField]
		private MainMenuCapeLoader mainMenuCapeLoader;
	

		public Transform CapeSlot { get { return capeSlot;} }
		public Transform WeaponSlot { get { return weaponSlot;} }
		public Transform CharacterFootPointPosition { get { return characterFootPointSlot;} }


		/// <summary>
		/// Callers reach these loaders through the main menu entry singleton's CharacterBox, as the
		/// selection buttons do for their previews.
		/// </summary>
		public ICharacterBoxChracterViewLoader CharacterLoader { get { return characterBoxChracterViewLoader; } }
		public ICharacterAppearing CharacterAppearing { get { return characterAppearing; } }
		public IMainMenuWeaponLoader WeaponLoader { get { return mainMenuWeaponLoader; } }
		public IMainMenuPetLoader PetLoader { get { return mainMenuPetLoader; } }
		public IMainMenuCapeLoader CapeLoader { get { return mainMenuCapeLoader; } }
	}
}
