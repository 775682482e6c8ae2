/*
 * Player visibility flag, with events for becoming visible and becoming invisible.
 */
using System;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    public interface IPlayerAppearance
    {
        event Action OnVisible;
        event Action OnInvisible;

        bool Visible { get; set; }
    }
}
