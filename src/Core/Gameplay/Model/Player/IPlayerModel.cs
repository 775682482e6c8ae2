/*
 * Player state: the character id, appearance, location, health and a flag for a doubled coin
 * collector size.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    public interface IPlayerModel
    {
        int CharacterId { get; set; }

        IPlayerAppearance Appearance { get; }
        IPlayerLocation Location { get; }
        IPlayerHealth Health { get; }
        bool DoubleCoinCollectorSize { get; set; }
    }
}
