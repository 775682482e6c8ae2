using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// The capes the player can own.
    /// </summary>
    [CreateAssetMenu(fileName = "CapesManager", menuName = "GALDETRO/CapesManager")]
    public class CapesManager : ObjectsManager<CapesManager, CapePrototype>
    {
    }
}
