/*
 * Base for skills that live as GameObjects and move through the Sleep, Start, Middle and Finish
 * phases. Activate starts or extends a skill and enables its GameObject. Subclasses decide in
 * their hooks when Start switches to Middle. Update counts the remaining time down only in Middle
 * and calls Deactivate at zero. Deactivate passes through Finish to Sleep and hides the object,
 * unless OnDeactivate moved the phase elsewhere. AutoUpdate is true, so SkillManager leaves these
 * skills out of its manual update list.
 */
using GALDETRO.Core.Architecture.Pool;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Skill
{
    public abstract class SkillMonoBehavior : MonoBehaviour, ISkill, ICloneable<ISkill>
    {
        /// <summary>
        /// Passed to the activate hooks, which may set cancel to undo the activation or change the
        /// duration before it is applied.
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

        /// <summary>
        /// Total time spent in the middle phase; nothing in this class resets it.
        /// </summary>
        private float actionTime;
        /// <summary>
        /// Seconds left in the middle phase.
        /// </summary>
        private float remainTime;

        private SkillPhase currentPhase;

        public bool AutoUpdate
        {
            get
            {
                return true;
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

            // Saved so a cancelled activation can restore the earlier phase.
            var previousPhase = currentPhase;

            switch (currentPhase)
            {
                case SkillPhase.Sleep:
                case SkillPhase.Finish:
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

            // On cancel, the phase is restored and neither the remaining time nor the GameObject
            // is changed.
            if (activateModifer.cancel)
            {
                currentPhase = previousPhase;
                return;
            }

            // Extends but never shortens: with 1.5 s left, an activation of 3 gives 3, while an
            // activation of 1 keeps 1.5.
            remainTime = Mathf.Max(remainTime, activateModifer.duration);
            // In OnFirstActivate or OnSecondActivate methods,
            // user can decide if to or to not switch to another phase
            gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            // Setting Finish before the hook lets OnDeactivate see that phase and move it
            // elsewhere to keep the skill going.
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
                gameObject.SetActive(false);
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
                    OnUpdateMiddlePhase();
                    // The hook runs before the countdown. With 0.05 s left and a 0.1 s frame, the
                    // remaining time drops to -0.05 and Deactivate runs in the same frame.
                    UpdateActionTime();
                    if (remainTime <= 0f)
                    {
                        Deactivate();
                    }
                    break;
                // Nothing happens in Finish; Activate treats it like Sleep and starts the skill
                // again.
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

        /// <summary>
        /// Instantiate copies the component together with its GameObject; SkillManager calls this
        /// once per prototype.
        /// </summary>
        public ISkill Clone()
        {
            return Instantiate(this);
        }

        /// <summary>
        /// Keeps a sleeping skill's object hidden whenever it is enabled. Activate sets a non-sleep
        /// phase before enabling, so the object stays on.
        /// </summary>
        public void OnEnable()
        {
            if (currentPhase == SkillPhase.Sleep)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Uses scaled time, so a paused game stops the countdown.
        /// </summary>
        private void UpdateActionTime()
        {
            actionTime += Time.deltaTime;
            remainTime -= Time.deltaTime;
        }

        /// <summary>
        /// The only place that sets Middle; subclasses call it from a start-phase hook.
        /// </summary>
        protected void SwitchToMiddlePhase()
        {
            currentPhase = SkillPhase.Middle;
        }
    }
}
