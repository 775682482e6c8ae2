/*
 * General skill whose start phase lasts a set time before moving to the middle phase. Inspector
 * event lists fire on initialization, on first activation, on the switch to the middle phase and
 * on deactivation. The base class calls these hooks; this class only times the start phase and
 * dispatches the events.
 */
using UnityEngine;
using GALDETRO.Core.Architecture.Pool;
using System;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.Skill
{
    /// <summary>
    /// An "general" skill
    /// </summary>
    public class SimpleSkillMonoBehavior : SkillMonoBehavior
    {
        /// <summary>
        /// Seconds spent in the start phase since the last first activation.
        /// </summary>
        private float startPhaseTimeTracker;

        // =========== Serialize Fields ===========
        [Header("Start phase counting")]
        [SerializeField]
        private float startPhaseDuration = 0.2f;
        /// <summary>
        /// When true, the start phase counts with unscaled time, so it still advances while
        /// Time.timeScale is 0.
        /// </summary>
        [SerializeField]
        private bool useUnscaledTimeToCountStartPhase = true;

        [Header("Event")]
        [SerializeField]
        private OrderedEventDispatcher OnInitializationEvent = new OrderedEventDispatcher();
        [SerializeField]
        private OrderedEventDispatcher OnFirstActivateEvent = new OrderedEventDispatcher();
        [SerializeField]
        private OrderedEventDispatcher OnSwitchToMiddlePhase = new OrderedEventDispatcher();
        [SerializeField]
        private OrderedEventDispatcher OnDeactivateEvent = new OrderedEventDispatcher();
        // =========================================

        protected override void OnInitialize()
        {
            OnInitializationEvent.Dispatch();
        }

        protected override void OnFirstActivate(ActivateModifer activateModifer)
        {
            // Only a first activation resets the timer; activating again during the start or
            // middle phase leaves it running.
            startPhaseTimeTracker = 0;
            OnFirstActivateEvent.Dispatch();
        }

        protected override void OnDeactivate()
        {
            try
            {
                // Exceptions from listeners are logged and swallowed, so the base Deactivate still
                // reaches its Sleep and hide steps.
                OnDeactivateEvent.Dispatch();
            }
            catch(Exception e)
            {
                Debug.LogException(e);
            }
        }

        protected override void OnUpdateStartPhase()
        {
            base.OnUpdateStartPhase();

            // The check runs before this frame's time is added, so the switch lands one update
            // after the total passes the duration. With 0.2 s and 0.1 s frames, the totals 0, 0.1
            // and 0.2 are not above 0.2, and the fourth update switches.
            if (startPhaseTimeTracker > startPhaseDuration)
            {
                SwitchToMiddlePhase();
                // The phase is set before dispatch, so listeners see the middle phase.
                OnSwitchToMiddlePhase.Dispatch();
            }

            startPhaseTimeTracker += useUnscaledTimeToCountStartPhase ? Time.unscaledDeltaTime
                : Time.deltaTime;
        }
    }
}
