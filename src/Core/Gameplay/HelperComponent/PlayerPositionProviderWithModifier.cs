/*
 * Reports the player's foot point passed through a configurable Vector3Modifier and caches the
 * player location on first read.
 */
using IgniteTween;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerPositionProviderWithModifier : PositionProvider
    {
        private IPlayerLocation playerLocation;
        private IPlayerLocation PlayerLocation
        {
            get
            {
                if (playerLocation == null)
                {
                    playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
                }
                return playerLocation;
            }
            set => playerLocation = value;
        }

        /// <summary>
        /// Defaults to Vector3Modifier.Unchange. Set it in the inspector to alter the foot point
        /// before it is returned.
        /// </summary>
        [SerializeField] private Vector3Modifier modifier = Vector3Modifier.Unchange;

        public override Vector3 Position => modifier.GetModified(PlayerLocation.FootPoint);
    }
}
