/*
 * Asset wrapping PlayerOwnedObjectProgressData for characters, creatable from the GALDETRO
 * PlayerData menu.
 */
using GALDETRO.Core.Architecture.WritableData;

using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [CreateAssetMenu(fileName = "CharacterProgress", menuName = "GALDETRO/PlayerData/CharacterProgress")]
    public class CharacterProgress : WritableScriptableObject<PlayerOwnedObjectProgressData>, ICharacterProgress
    {
    }
}
