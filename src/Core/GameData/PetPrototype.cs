using System;
using GALDETRO.Core.Gameplay;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// A pet and the object that shows it in the menu.
    /// </summary>
    [Serializable]
    public class PetPrototype : ObjectPrototype<PetLevels>
    {
        [SerializeField]
        private Pet petMainMenuObject;

        public Pet PetMainMenuObject
        {
            get { return petMainMenuObject; }
        }
    }
}
