/*
 * ReceiveDamage is the entry point. It stores the damage as current, raises PlayerReceivedDamage,
 * then either refuses or accepts the damage. AcceptDamage and RefuseDamage are public but act on
 * the stored damage, so a direct call needs an earlier ReceiveDamage, and AcceptDamage throws if
 * there has been none. The resistance time falls only when a caller passes elapsed time to
 * CountDownDamageResistanceTime.
 */
using System;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    /// <summary>
    /// Received damage is refused while the player is dead, cannot collide or resists damage, and
    /// accepted otherwise. An accepted deadly damage takes an extra life when there is one, and
    /// kills the player when there is none.
    /// </summary>
    [Serializable]
    public class PlayerHealth : IPlayerHealth
    {
        [SerializeField]
        private float damageResistanceTimeAfterRevive = 3;
        [SerializeField]
        private int extraLives;

        private bool alive = true;
        private bool collisionEnabled = true;
        private float damageResistanceTime;
        private DamageToPlayer currentDamage;

        public event PlayerReceivedDamageHandler PlayerReceivedDamage;
        public event PlayerAcceptedDamageHandler PlayerAcceptedDamage;
        public event PlayerRefusedDamageHandler PlayerRefusedDamage;
        public event Action PlayerLosesExtraLive;

        /// <summary>
        /// The designed time plus the ImmortalTimeAfterRevive buff.
        /// </summary>
        public float DamageResistanceTimeAfterRevive
        {
            // Reads the buff through the singleton on each access, so it needs the gameplay entry
            // and uses the buff's current value. For example, 3 designed seconds plus a buff of 2
            // gives 5. Nothing here adds this to damageResistanceTime.
            get { return damageResistanceTimeAfterRevive + MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.BuffCollection.GetBuffValue(BuffProperty.ImmortalTimeAfterRevive); }
        }

        public bool Alive
        {
            get { return alive; }
            set { alive = value; }
        }

        public float DamageResistanceTime
        {
            get { return damageResistanceTime; }
        }

        public int ExtraLives
        {
            get { return extraLives; }
            set { extraLives = value; }
        }

        public bool CollisionEnabled
        {
            get { return collisionEnabled; }
            set { collisionEnabled = value; }
        }

        /// <summary>
        /// Adds to the remaining time instead of replacing it, so 1 s left plus 3 gives 4.
        /// </summary>
        public void AddDamageResistanceTime(float duration)
        {
            damageResistanceTime += duration;
        }

        public void ResetDamageResistanceTime()
        {
            damageResistanceTime = 0;
        }

        public void CountDownDamageResistanceTime(float deltaTime)
        {
            // Clamped at 0, so with 0.5 s left and 0.8 s passed the result is 0, not -0.3.
            // ReceiveDamage refuses damage only while this is above 0.
            damageResistanceTime = Mathf.Max(0, damageResistanceTime - deltaTime);
        }

        public void ReceiveDamage(DamageToPlayer damageToPlayer)
        {
            // Stored before any handler runs, so the event handlers below and any later direct
            // call to AcceptDamage or RefuseDamage see this damage.
            currentDamage = damageToPlayer;
            if (PlayerReceivedDamage != null)
            {
                PlayerReceivedDamage(damageToPlayer);
            }

            // Any one of the three conditions refuses the damage, and PlayerReceivedDamage has
            // already fired in either case.
            if (!alive || !collisionEnabled || damageResistanceTime > 0)
            {
                RefuseDamage();
            }
            else
            {
                AcceptDamage();
            }
        }

        public void AcceptDamage()
        {
            if (PlayerAcceptedDamage != null)
            {
                PlayerAcceptedDamage(currentDamage);
            }

            // Accepted damage that is not deadly stops here after the event and touches neither
            // the extra lives nor alive.
            if (currentDamage.DamgeKind != DamageKindToPlayer.Deadly)
            {
                return;
            }

            // With 1 extra life, the first deadly hit leaves 0 and the player alive, and the next
            // one kills. This method grants no resistance time for the lost life.
            if (extraLives > 0)
            {
                extraLives--;
                if (PlayerLosesExtraLive != null)
                {
                    PlayerLosesExtraLive();
                }
            }
            else
            {
                // Set before DispatchDie, so any damage received while the dispatch runs is
                // refused because the player is no longer alive.
                alive = false;
                MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchDie();
            }
        }

        public void RefuseDamage()
        {
            if (PlayerRefusedDamage != null)
            {
                PlayerRefusedDamage(currentDamage);
            }
        }
    }
}
