/*
 * Asset-based, obsolete variant of the skill phase machine. It runs the same Sleep, Start, Middle
 * and Finish logic without a GameObject to toggle. AutoUpdate is false, so SkillManager drives its
 * Update every frame while it is not sleeping. Unlike SkillMonoBehavior, a cancelled activation
 * keeps whatever phase it had reached.
 */
using GALDETRO.Core.Architecture.Pool;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Skill
{
    [System.Obsolete]
    public abstract class SkillScriptableObject : ScriptableObject, ISkill, ICloneable<ISkill>
    {
        /// <summary>
        /// Lets the activate hooks cancel the activation or change the duration to apply.
        /// </summary>
        protected class ActivateModifer
        {
            public bool cancel;
            public float duration;

            public ActivateModifer(float duration)
            {
                this.duration = duration;
            }
        }

        private float actionTime;
        /// <summary>
        /// Seconds left in the middle phase; only the Middle case of Update counts it down.
        /// </summary>
        private float remainTime;

        private SkillPhase currentPhase;

        public bool AutoUpdate
        {
            get
            {
                return false;
            }
        }

        public float ActionTime
        {
            get
            {
                return actionTime;
            }
        }

        public float RemainTime
        {
            get
            {
                return remainTime;
            }
        }

        public SkillPhase CurrentPhase
        {
            get
            {
                return currentPhase;
            }
        }

        public void Activate(float duration)
        {
            ActivateModifer activateModifer = new ActivateModifer(duration);
            switch (currentPhase)
            {
                case SkillPhase.Sleep:
                case SkillPhase.Finish:
                    // From Sleep or Finish the phase is set to Start before the hook, and it stays
                    // Start even if the hook cancels.
                    currentPhase = SkillPhase.Start;
                    OnFirstActivate(activateModifer);
                    break;
                case SkillPhase.Start:
                case SkillPhase.Middle:
                    OnSecondActivate(activateModifer);
                    break;
                default:
                    break;
            }

            // A cancel only skips the duration update.
            if (activateModifer.cancel)
            {
                return;
            }

            // Takes the larger of the two, so an activation extends the remaining time but never
            // shortens it.
            remainTime = Mathf.Max(remainTime, activateModifer.duration);

            // In OnFirstActivate or OnSecondActivate methods,
            // user can decide if to or to not switch to another phase
        }

        public void Deactivate()
        {
            // The hook sees Finish and can move the phase on to keep the skill running; otherwise
            // the skill falls to Sleep.
            currentPhase = SkillPhase.Finish;
            OnDeactivate();

            // In OnDeactivate methods,
            // user can decide if to or to not chold in the Finish phase
            // If not holding, the SkillManager will switch the phase to Sleep
            if (currentPhase == SkillPhase.Finish)
            {
                currentPhase = SkillPhase.Sleep;
                // Time left over from an early stop does not carry into the next activation.
                remainTime = 0f;
            }
        }

        public void Initialize()
        {
            OnInitialize();
        }

        public void Update()
        {
            switch (currentPhase)
            {
                case SkillPhase.Sleep:
                    break;
                case SkillPhase.Start:
                    OnUpdateStartPhase();
                    break;
                case SkillPhase.Middle:
                    // The hook runs before the countdown, and reaching zero or below deactivates
                    // the skill in the same update.
                    OnUpdateMiddlePhase();
                    UpdateActionTime();
                    if (remainTime <= 0f)
                    {
                        Deactivate();
                    }
                    break;
                case SkillPhase.Finish:
                    break;
                default:
                    break;
            }
        }

        protected virtual void OnFirstActivate(ActivateModifer activateModifer) { }
        protected virtual void OnSecondActivate(ActivateModifer activateModifer) { }
        protected virtual void OnDeactivate() { }
        protected virtual void OnInitialize() { }
        protected virtual void OnUpdateMiddlePhase() { }
        protected virtual void OnUpdateStartPhase() { }

        public ISkill Clone()
        {
            // Instantiate on a ScriptableObject makes a separate in-memory copy, so each clone
            // keeps its own phase and timers.
            return Instantiate(this);
        }

        private void UpdateActionTime()
        {
            // Uses scaled delta time, so the countdown halts while the time scale is 0.
            actionTime += Time.deltaTime;
            remainTime -= Time.deltaTime;
        }

        protected void SwitchToMiddlePhase()
        {
            // The only place that sets Middle; subclasses call it when their start phase ends.
            currentPhase = SkillPhase.Middle;
        }
    }
}
