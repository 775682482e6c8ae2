/*
 * Adds a constant velocity boost to the player's boost container on ApplyBoost and removes it on
 * CancelBoost. The applying flag makes each of these happen at most once per cycle.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerVelocityBooster : MonoBehaviour, IBoostComponent<Vector3>
    {
        [SerializeField] private Vector3 boostVelocity;
        private bool applying;

        /// <summary>
        /// Setting Applying directly changes only the flag and leaves the container untouched, so
        /// ApplyBoost or CancelBoost will then skip or repeat the container call.
        /// </summary>
        public bool Applying {
            get => applying;
            set => applying = value;
        }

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

        public Vector3 BoostValue => boostVelocity;

        [ContextMenu("Apply")]
        public void ApplyBoost()
        {
            // Repeated ApplyBoost calls add this component only once until CancelBoost runs.
            if (!applying)
            {
                PlayerLocation.BoostVelocityContainer.AddBoostComponent(this);
                applying = true;
            }
        }
        [ContextMenu("Cancel")]
        public void CancelBoost()
        {
            if (applying)
            {
                PlayerLocation.BoostVelocityContainer.RemoveBoostComponent(this);
                applying = false;

            }
        }
    }
}
