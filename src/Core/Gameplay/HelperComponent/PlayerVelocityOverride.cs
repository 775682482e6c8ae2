/*
 * Forces the player's velocity to an inspector value through the location's override flag, and
 * clears the flag on Unoverride.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerVelocityOverride : MonoBehaviour
    {
        [SerializeField] private Vector3 overrideVelocity;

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

        [ContextMenu("Override")]
        public void Override()
        {
            // The flag and value are set together on each call, so a changed overrideVelocity
            // takes effect the next time Override runs.
            PlayerLocation.UseOverrideVelocity = true;
            PlayerLocation.OverrideVelocity = overrideVelocity;
        }
        [ContextMenu("Unoverride")]
        public void Unoverride() => PlayerLocation.UseOverrideVelocity = false;
    }
}
