/*
 * Reports the player's weak point position and caches the player location on first read.
 */
using IgniteTween;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerWeakPoinPositionProvider : PositionProvider
    {
        private IPlayerLocation playerLocation;
        private IPlayerLocation PlayerLocation
        {
            get
            {
                // The lookup is deferred to the first Position read. The private setter can supply
                // a different location instead.
                if (playerLocation == null)
                {
                    playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
                }
                return playerLocation;
            }
            set => playerLocation = value;
        }

        public override Vector3 Position => PlayerLocation.WeakPoint;
    }
}
