using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The pets the player can own.
    /// </summary>
    [CreateAssetMenu(fileName = "PetsManager", menuName = "GALDETRO/PetsManager")]
    public class PetsManager : ObjectsManager<PetsManager, PetPrototype>
    {
        public PetPrototype GetPetProprotype(int petId)
        {
            return GetPrototype(petId);
        }
    }
}
