/*
 * A state machine moves the roadline model's safe distance. On the workflow's Initialize, the
 * distance is set to the initial safety level's value, and the controller starts in Restore if
 * that is below the Safe level's distance, otherwise in Normal. Burn drives the distance toward a
 * target at burningSpeed. On reaching it, a coroutine holds for stayAtBuringLevelTime seconds and
 * then switches to Restore, which climbs back at restoreSpeed to the Safe distance and returns to
 * Normal.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    using System.Collections;

    using Architecture;
    using Model;
    using UnityEngine;

    public class RoadlineController : ClassEncapsulator<IRoadlineController>, IRoadlineController
    {
        #region Inspector Variables
        /// <summary>
        /// Distance units per second, since each frame's step is scaled by Time.deltaTime.
        /// </summary>
        [SerializeField]
        private float burningSpeed = 5;
        [SerializeField]
        private float restoreSpeed = 2;
        /// <summary>
        /// Seconds spent at the burn target before restoring starts.
        /// </summary>
        [SerializeField]
        private float stayAtBuringLevelTime = 3;
        #endregion

        private IRoadlineModel roadlineModel;
        /// <summary>
        /// Set by Burn; this is the value Burn state moves toward.
        /// </summary>
        private float targetSafeDistance;
        /// <summary>
        /// The Safe level's distance, cached at initialize; Restore moves toward it and then ends.
        /// </summary>
        private float safeLevelDistance;

        private State CurrentState
        {
            get;
            set;
        }
        #region Monobehaviour callbacks
        void Awake()
        {
            roadlineModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Roadline;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.Initialize += Workflow_Initialize;
        }
        void Workflow_Initialize()
        {
            SetInitialSafeDistance();
            safeLevelDistance = roadlineModel.GetSafetyDistance(SafetyLevel.Safe);
            // Example: an initial distance of 3 below a Safe distance of 8 starts in Restore and
            // climbs to 8; an initial distance of 8 or more starts in Normal.
            if (roadlineModel.SafeDistance < safeLevelDistance)
            {
                CurrentState = State.Restore;
            }
            else
            {
                CurrentState = State.Normal;
            }
        }
        #endregion
        #region ClassEncapsulator override
        protected override IRoadlineController GetEncapsulatedClass()
        {
            return this;
        }
        #endregion
        private void SetInitialSafeDistance()
        {
            roadlineModel.SafeDistance = roadlineModel.GetSafetyDistance(roadlineModel.InitialSafetyLevel);
        }

        void Update()
        {
            switch (CurrentState)
            {
                case State.Normal:
                    break;

                case State.Burn:
                    ReachToTarget();
                    // StartCoroutine runs the coroutine up to its first yield at once, so the
                    // state becomes StayAtBurningLevel before the next frame and only one hold
                    // coroutine starts.
                    if (roadlineModel.SafeDistance <= targetSafeDistance)
                    {
                        StartCoroutine(StayAtBurningLevel());
                    }
                    break;

                case State.StayAtBurningLevel:
                    break;

                case State.Restore:
                    Restore();
                    if (roadlineModel.SafeDistance >= safeLevelDistance)
                    {
                        CurrentState = State.Normal;
                    }
                    break;
            }
        }

        void ReachToTarget()
        {
            // Example: at a distance of 10, a target of 4, a speed of 5 and a frame of 0.02 s, the
            // distance becomes 9.9. MoveTowards never passes the target.
            roadlineModel.SafeDistance = Mathf.MoveTowards(roadlineModel.SafeDistance, targetSafeDistance, burningSpeed*Time.deltaTime);
        }

        void Restore()
        {
            // MoveTowards stops exactly on the Safe distance, so the >= test in Update then ends
            // Restore.
            roadlineModel.SafeDistance = Mathf.MoveTowards(roadlineModel.SafeDistance, safeLevelDistance, restoreSpeed * Time.deltaTime);
        }
        /// <summary>
        /// A new Burn replaces any hold or restore in progress; the pending hold is stopped.
        /// </summary>
        public void Burn(float targetDistance)
        {
            StopAllCoroutines();
            CurrentState = State.Burn;
            targetSafeDistance = targetDistance;
        }

        IEnumerator StayAtBurningLevel()
        {
            // Set on the coroutine's first step, before the wait begins.
            CurrentState = State.StayAtBurningLevel;
            yield return new WaitForSeconds(stayAtBuringLevelTime);

            if (CurrentState == State.StayAtBurningLevel)
            {
                // Still stay on buring level
                CurrentState = State.Restore;
            }
            yield return null;
        }
        /// <summary>
        /// Normal and StayAtBurningLevel do nothing per frame; only Burn and Restore move the
        /// distance.
        /// </summary>
        enum State
        {
            Normal,
            Burn,
            StayAtBurningLevel,
            Restore
        };

        /// <summary>
        /// Editor context menu action that burns toward the Deadly level's distance.
        /// </summary>
        [ContextMenu("Test Burn to deadly")]
        void Test_BurnToDeadly()
        {
            Burn(roadlineModel.GetSafetyDistance(SafetyLevel.Deadly));
        }
    }
}
