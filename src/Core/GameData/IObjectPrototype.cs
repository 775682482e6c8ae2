/*
 * Read-only catalog entry for a game object: display name, description, sprite avatar, cost and
 * its level table.
 */
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    public interface IObjectPrototype
    {
        string Name { get; }
        string Description { get; }
        Sprite Avatar { get; }
        GameCost Cost { get; }

        IObjectLevels Levels { get; }
    }
}
