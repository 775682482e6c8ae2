/*
 * Reports the player's foot point adjusted by one of three modifiers, chosen on each read from the
 * player's movement state and flip flag.
 */
using IgniteTween;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerThreeStatePositionProvider : PositionProvider
    {
        /// <summary>
        /// In the inspector defaults, normal uses OffsetVector up, flipping uses zero and flipped
        /// uses down, all with every axis override off.
        /// </summary>
        [SerializeField] private Vector3Modifier normalModifier = new Vector3Modifier()
        {
            OffsetVector = Vector3.up,
            OverrideX = false,
            OverrideY = false,
            OverrideZ = false
        };
        [SerializeField] private Vector3Modifier flippingModifier = new Vector3Modifier()
        {
            OffsetVector = Vector3.zero,
            OverrideX = false,
            OverrideY = false,
            OverrideZ = false
        };
        [SerializeField] private Vector3Modifier flippedModifer = new Vector3Modifier()
        {
            OffsetVector = Vector3.down,
            OverrideX = false,
            OverrideY = false,
            OverrideZ = false
        };

        private IPlayerLocation playerLocation;
        public IPlayerLocation PlayerLocation
        {
            get
            {
                if (playerLocation == null)
                {
                    playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
                }
                return playerLocation;
            }
        }

        public override Vector3 Position
        {
            get
            {
                // The Flip movement state is checked first, so during a flip the flipping modifier
                // wins even when Flipped is already true. Only outside a flip does Flipped choose
                // between the flipped and normal modifiers.
                if (PlayerLocation.MovementState == PlayerMovementState.Flip)
                {
                    return flippingModifier.GetModified(PlayerLocation.FootPoint);
                }

                if (PlayerLocation.Flipped)
                {
                    return flippedModifer.GetModified(PlayerLocation.FootPoint);
                }

                return normalModifier.GetModified(PlayerLocation.FootPoint);
            }
        }
    }
}
