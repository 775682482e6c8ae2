using UnityEngine;

namespace GALDETRO.Core.MainMenu {

    /// <summary>
    /// Entity that represent the whole character box.
    /// </summary>
    public interface ICharacterBox {


        /// <summary>
        /// Returns slot for player to equip cape.
        /// </summary>
        Transform CapeSlot { get; }

        /// <summary>
        /// Returns slot for player to equip weapon.
        /// </summary>
        Transform WeaponSlot { get; }


        /// <summary>
        /// Returns position where character should appear on.
        /// </summary>
        Transform CharacterFootPointPosition { get; }


        /// <summary>
        /// Returns the character loader that this character box should use by default.
        /// </summary>
        ICharacterBoxChracterViewLoader CharacterLoader { get; }

        /// <summary>
        /// Returns the weapon loader that this character box should use by default.
        /// </summary>
        IMainMenuWeaponLoader WeaponLoader { get; }
        
        /// <summary>
        /// Returns the pet loader that this character box should use by default.
        /// </summary>
        IMainMenuPetLoader PetLoader { get; }
        
        /// <summary>
        /// Returns the cape loader that this character box should use by default.
        /// </summary>
        IMainMenuCapeLoader CapeLoader { get; }

        /// <summary>
        /// How the character should appear inside the box.
        /// </summary>
        ICharacterAppearing CharacterAppearing { get; }


    }

}
