/*
 * Supplies a velocity boost that ramps in, repeats, then ramps out, with each phase driven by its
 * own Vector3 curve over normalized time. ApplyBoost registers it with the player's boost
 * container and enters Open. Reads of BoostValue advance the timer and move Open on to Loop.
 * CancelBoost only switches to Close. The read that finds Close finished unregisters the booster
 * and returns it to Sleep.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerVelocityThreePhaseBooster : MonoBehaviour, IBoostComponent<Vector3>
    {
        [Space, SerializeField, ReadOnly]
        private Phase currentPhase = Phase.Sleep;
        /// <summary>
        /// Seconds spent in the current phase. It is reset on each phase change and on each loop
        /// wrap.
        /// </summary>
        private float timeTracker;
        /// <summary>
        /// Frame of the last BoostValue read, so only the first read in a frame adds
        /// Time.deltaTime.
        /// </summary>
        private int lastReadFrame;

        private Vector3BoostContainer playerVelocityBoostContainer;
        public Vector3BoostContainer PlayerVelocityBoostContainer
        {
            get
            {
                if (playerVelocityBoostContainer == null)
                {
                    playerVelocityBoostContainer = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.BoostVelocityContainer;
                }
                return playerVelocityBoostContainer;
            }
        }

        [Header("Open phase"), SerializeField] private float openPhaseDuration = 1;
        [SerializeField] private Vector3AnimationCurve openPhaseBoost = new Vector3AnimationCurve();

        [Header("Loop phase"), SerializeField] private float loopPhasePeriod = 1;
        [SerializeField] private Vector3AnimationCurve loopPhaseBoost = new Vector3AnimationCurve();

        [Header("Close phase"), SerializeField] private float closePhaseDuration = 1;
        [SerializeField] private Vector3AnimationCurve closePhaseBoost = new Vector3AnimationCurve();

        
        public enum Phase
        {
            Sleep, Open, Loop, Close
        }

        /// <summary>
        /// Reading this property advances the phase timer by Time.deltaTime, once per frame
        /// however many readers the frame has.
        /// </summary>
        public Vector3 BoostValue
        {
            get
            {
                var result = Vector3.zero;
                // Example: with two readers in one frame, the first advances timeTracker by
                // deltaTime and the second by 0, so the phases run at real time.
                var deltaTime = Time.frameCount == lastReadFrame ? 0 : Time.deltaTime;
                lastReadFrame = Time.frameCount;
                switch (currentPhase)
                {
                    // Sleep is the state before ApplyBoost and after an immediate cancel. Reading
                    // BoostValue then throws.
                    case Phase.Sleep: throw new InvalidOperationException();
                    case Phase.Open:
                        result = openPhaseBoost.Evaluate(Mathf.Clamp01(timeTracker/ openPhaseDuration));
                        // The curve is sampled before the phase check, so the read that ends Open
                        // still returns the curve at 1, and Loop then starts with timeTracker
                        // already at this frame's deltaTime. Example: with duration 1 and
                        // deltaTime 0.25, reads at 0, 0.25, 0.5, 0.75 and 1, then the switch.
                        if(timeTracker >= openPhaseDuration)
                        {
                            currentPhase = Phase.Loop;
                            timeTracker = 0;
                        }
                        timeTracker += deltaTime;
                        break;
                    case Phase.Loop:
                        result = loopPhaseBoost.Evaluate(Mathf.Clamp01(timeTracker / loopPhasePeriod));
                        if (timeTracker >= loopPhasePeriod)
                        {
                            timeTracker = 0;
                        }
                        timeTracker += deltaTime;
                        break;
                    case Phase.Close:
                        result = closePhaseBoost.Evaluate(Mathf.Clamp01(timeTracker / closePhaseDuration));
                        if (timeTracker >= closePhaseDuration)
                        {
                            // This unregisters the booster and puts it to sleep during the read.
                            // The read still returns the closing curve's last value.
                            CancelBoostImmediate();
                        }
                        timeTracker += deltaTime;
                        break;
                    default:
                        break;
                }
                return result;
            }
        }

        [ContextMenu("Apply")]
        public void ApplyBoost()
        {
            currentPhase = Phase.Open;
            timeTracker = 0;
            PlayerVelocityBoostContainer.AddBoostComponent(this);
        }
        [ContextMenu("Cancel")]
        public void CancelBoost()
        {
            // Does not unregister. The booster keeps contributing the close curve until a later
            // BoostValue read finishes the phase.
            currentPhase = Phase.Close;
            timeTracker = 0;
        }

        [ContextMenu("Cancel Immediately")]
        public void CancelBoostImmediate()
        {
            PlayerVelocityBoostContainer.RemoveBoostComponent(this);
            currentPhase = Phase.Sleep;
        }
    }
}
