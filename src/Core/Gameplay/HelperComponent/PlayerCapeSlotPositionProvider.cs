/*
 * Reports the world position of the player's cape slot transform, read fresh from the gameplay
 * singleton on every access.
 */
using IgniteTween;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerCapeSlotPositionProvider : PositionProvider
    {
        public override Vector3 Position => MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.CapeSlot.position;
    }
}
