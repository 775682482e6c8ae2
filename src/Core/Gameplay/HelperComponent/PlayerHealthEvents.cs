/*
 * Forwards the player health model's four damage and extra-life events to inspector-configured
 * OrderedEventDispatchers, so scene objects can react without code. Subscriptions are made once in
 * Awake. Each handler drops the DamageToPlayer argument and only dispatches.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerHealthEvents : MonoBehaviour
    {
        /// <summary>
        /// These are inspector-set dispatchers, one per health event, and each is fired with no
        /// arguments.
        /// </summary>
        [SerializeField] private OrderedEventDispatcher onPlayerReceivedDamage = new OrderedEventDispatcher();
        [SerializeField] private OrderedEventDispatcher onPlayerRefusedDamage = new OrderedEventDispatcher();
        [SerializeField] private OrderedEventDispatcher onPlayerAcceptedDamage = new OrderedEventDispatcher();
        [SerializeField] private OrderedEventDispatcher onPlayerLosesExtraLive = new OrderedEventDispatcher();

        public void Awake()
        {
            IPlayerHealth targetPlayerHealth = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Health;

            // The gameplay singleton and its player model must exist when Awake runs, since they
            // are fetched here without a check.
            targetPlayerHealth.PlayerAcceptedDamage += PlayerHealth_PlayerAcceptedDamage;
            targetPlayerHealth.PlayerReceivedDamage += PlayerHealth_PlayerReceivedDamage;
            targetPlayerHealth.PlayerRefusedDamage += PlayerHealth_PlayerRefusedDamage;
            targetPlayerHealth.PlayerLosesExtraLive += PlayerHealth_PlayerLosesExtraLive;
        }

        private void PlayerHealth_PlayerLosesExtraLive() => onPlayerLosesExtraLive.Dispatch();

        private void PlayerHealth_PlayerRefusedDamage(DamageToPlayer damageToPlayer) => onPlayerRefusedDamage.Dispatch();

        private void PlayerHealth_PlayerReceivedDamage(DamageToPlayer damageToPlayer) => onPlayerReceivedDamage.Dispatch();

        private void PlayerHealth_PlayerAcceptedDamage(DamageToPlayer damageToPlayer) => onPlayerAcceptedDamage.Dispatch();
    }
}
