/*
 * Turns the player's accepted-damage event into inspector events: a general one for every hit,
 * plus a separate one for knock-back or deadly damage. It subscribes in Awake.
 */
using UnityEngine;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerReceivedDamageTriggerer : MonoBehaviour
    {
        [SerializeField]
        private OrderedEventDispatcher onAllDamage=new OrderedEventDispatcher();
        [SerializeField]
        private OrderedEventDispatcher onKnockBackDamage=new OrderedEventDispatcher();
        [SerializeField]
        private OrderedEventDispatcher onDeadlyDamage=new OrderedEventDispatcher();
        
        public void Awake ()
        {
            GameplayEntry.Instance.Model.Player.Health.PlayerAcceptedDamage+=Health_PlayerAcceptedDamage;
        }

        void Health_PlayerAcceptedDamage (DamageToPlayer damageToPlayer)
        {
            // The general event always fires first, before any kind-specific event.
            onAllDamage.Dispatch();
            switch(damageToPlayer.DamgeKind)
            {
                case DamageKindToPlayer.KnockBack:                
                onKnockBackDamage.Dispatch();
                break;
                case DamageKindToPlayer.Deadly:                
                onDeadlyDamage.Dispatch();
                break;
                // Any other damage kind raises only the general event.
                default:
                break;
            }
        }
    }
}
