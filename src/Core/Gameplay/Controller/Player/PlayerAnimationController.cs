/*
 * Drives the player's Animator from gameplay model events. On Awake it takes the player's location
 * and health from the gameplay entry singleton and subscribes to their events, then maps each new
 * movement state or damage kind to an Animator trigger. Most movement states fire a trigger of the
 * same name. Falls animate only when they follow a jump or an unknown state. Flips choose a
 * direction from the location's Flipped flag, or a mid-flip change trigger. SetTrigger lets
 * callers fire any trigger directly.
 */
namespace GALDETRO.Core.Gameplay.Controller.Player
{
    using UnityEngine;
    using GALDETRO.Core.Gameplay.Model.Player;
    using GALDETRO.Core.Architecture;

    public class PlayerAnimationController : MonoBehaviour, IPlayerAnimationController
    {

        /// <summary>
        /// Assigned in the Inspector; both handlers and SetTrigger use it directly.
        /// </summary>
        [SerializeField]
        private Animator animator;

        private IPlayerLocation playerLocation;
        private IPlayerHealth playerHealth;

        /// <summary>
        /// The singleton's Model and Player must already exist when this component wakes, since
        /// both references are read here and the events are subscribed to at once.
        /// </summary>
        private void Awake()
        {
            playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
            playerHealth = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Health;

            playerLocation.MovementStateChanged += Location_MovementStateChanged;
            playerHealth.PlayerAcceptedDamage += PlayerHealth_PlayerAcceptedDamage;
        }

        void PlayerHealth_PlayerAcceptedDamage(DamageToPlayer damageToPlayer)
        {
            // Only KnockBack plays the Hit animation; Deadly and any other kind leave the Animator
            // untouched.
            switch (damageToPlayer.DamgeKind)
            {
                case DamageKindToPlayer.KnockBack:
                    animator.SetTrigger("Hit");
                    break;
                case DamageKindToPlayer.Deadly:
                    break;
                default:
                    break;
            }
        }

        void Location_MovementStateChanged(PlayerMovementState oldState, PlayerMovementState newState)
        {
            switch (newState)
            {
                case PlayerMovementState.Unknown:
                    break;
                case PlayerMovementState.Run:
                    animator.SetTrigger("Run");
                    break;
                case PlayerMovementState.Jump:
                    animator.SetTrigger("Jump");
                    break;
                case PlayerMovementState.DoubleJump:
                    animator.SetTrigger("DoubleJump");
                    break;
                case PlayerMovementState.Fall:
                case PlayerMovementState.Dive:
                    // Fall and Dive share one trigger, fired only when leaving Jump, DoubleJump or
                    // Unknown; for example, Run to Fall fires nothing, so the current animation
                    // keeps playing.
                    if (oldState == PlayerMovementState.DoubleJump|| oldState == PlayerMovementState.Jump|| oldState == PlayerMovementState.Unknown)
                    {
                        animator.SetTrigger("Fall");
                    }
                    break;
                case PlayerMovementState.Flip:

                    // On entering Flip from another state, Flipped picks the direction: true fires
                    // FlipUp, false fires FlipDown.
                    if (oldState != PlayerMovementState.Flip)
                    {

                        if (playerLocation.Flipped)
                        {
                            animator.SetTrigger("FlipUp");
                        }
                        else
                        {
                            animator.SetTrigger("FlipDown");
                        }
                    }
                    else
                    {
                        // Flip followed by Flip fires ChangeMidleFlip whatever Flipped reads.
                        if (playerLocation.Flipped)
                        {
                            animator.SetTrigger("ChangeMidleFlip");
                        }
                        else
                        {
                            animator.SetTrigger("ChangeMidleFlip");
                        }
                    }


                    break;
                // Stop and the Die states fire no trigger from this handler.
                case PlayerMovementState.Stop:
                    break;
                case PlayerMovementState.Mount:
                    animator.SetTrigger("Mount");
                    break;
                case PlayerMovementState.DieFall:
                    break;
                case PlayerMovementState.DieWalk:
                    break;
                case PlayerMovementState.DieAttachVertical:
                    break;
                case PlayerMovementState.DieAttachHorizontal:
                    break;
                case PlayerMovementState.DieBlown:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passes any trigger name straight to the Animator, for callers outside these event
        /// handlers.
        /// </summary>
        public void SetTrigger(string triggerName)
        {
            animator.SetTrigger(triggerName);
        }
    }
}
