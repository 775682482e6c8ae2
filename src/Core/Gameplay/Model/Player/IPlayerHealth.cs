/*
 * Player health contract. It holds an alive flag, extra lives, a collision toggle and a damage
 * resistance time that can be extended or reset. Damage comes in through ReceiveDamage, which has
 * a received event. AcceptDamage and RefuseDamage take no damage argument, so the damage they
 * settle is held by the implementation. Each of them has its own event, and losing an extra life
 * raises PlayerLosesExtraLive.
 */
using System;


namespace GALDETRO.Core.Gameplay.Model.Player
{
    public delegate void PlayerReceivedDamageHandler(DamageToPlayer damageToPlayer);
    public delegate void PlayerAcceptedDamageHandler(DamageToPlayer damageToPlayer);
    public delegate void PlayerLosesExtraLiveHandler(DamageToPlayer damageToPlayer);
    public delegate void PlayerRefusedDamageHandler(DamageToPlayer damageToPlayer);

    public interface IPlayerHealth
    {
        /// <summary>
        /// This is separate from DamageResistanceTime below: it is the read-only resistance length
        /// tied to reviving.
        /// </summary>
        float DamageResistanceTimeAfterRevive { get; }

        bool Alive { get; set; }
        float DamageResistanceTime { get; }
        int ExtraLives { get; set; }
        bool CollisionEnabled { get; set; }
        void AddDamageResistanceTime(float duration);
        void ResetDamageResistanceTime();
        event PlayerReceivedDamageHandler PlayerReceivedDamage;
        event PlayerAcceptedDamageHandler PlayerAcceptedDamage;
        event PlayerRefusedDamageHandler PlayerRefusedDamage;
        event Action PlayerLosesExtraLive;

        void ReceiveDamage(DamageToPlayer damageToPlayer);
        void AcceptDamage();
        void RefuseDamage();
    }
}
