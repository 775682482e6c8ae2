using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The characters the player can own.
    /// </summary>
    [CreateAssetMenu(fileName = "CharactersManager", menuName = "GALDETRO/CharactersManager")]
    public class CharactersManager : ObjectsManager<CharactersManager, CharacterPrototype>
    {
    }
}
