using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.Player.Movement
{
    /// <summary>
    /// A movement state of the player. While it is the current state it is updated with the
    /// player model each frame. Up is the player's up: it points down the y axis while the player
    /// is flipped, so jumps and gravity turn over with the player. By default a main input does
    /// nothing and the road line's Deadly level kills the player.
    /// </summary>
    public abstract class PlayerMovementStateController : MonoBehaviour, IPlayerMovementStateController
    {
        private IGameplayEntry gameplayEntry;

        public abstract PlayerMovementState PlayerMovementState { get; }

        public MainInputStateChangedHandler MainInputStateChangedHanler
        {
            get { return OnMainInputStateChanged; }
        }

        public RoadlineSafetyLevelChangedHandler RoadlineSafetyLevelChangedHandler
        {
            get { return OnRoadlineSafetyLevelChanged; }
        }

        protected IGameplayEntry GameplayEntry
        {
            get
            {
                if (gameplayEntry == null)
                {
                    gameplayEntry = MonoBehaviourSingleton<IGameplayEntry>.Instance;
                }
                return gameplayEntry;
            }
        }

        protected IPlayerLocation Location
        {
            get { return GameplayEntry.Model.Player.Location; }
        }

        protected IPlayerMovementParameters Parameters
        {
            get { return Location.MovementParameters; }
        }

        protected float Up
        {
            get { return Location.Flipped ? -1 : 1; }
        }

        /// <summary>
        /// The vertical speed along the player's up.
        /// </summary>
        protected float VerticalSpeed
        {
            get { return Location.Velocity.y * Up; }
            set
            {
                var velocity = Location.Velocity;
                velocity.y = value * Up;
                Location.Velocity = velocity;
            }
        }

        /// <summary>
        /// True once the foot point is back on or past the road line while not rising.
        /// </summary>
        protected bool Landed
        {
            get { return VerticalSpeed <= 0 && (Location.FootPoint.y - GameplayEntry.Model.Roadline.YPosition) * Up <= 0; }
        }

        public void OnEnter()
        {
            GameplayEntry.Controller.UpdateWorkflow.OnUpdatePlayerModel += OnUpdate;
            OnEnterState();
        }

        public void OnExit()
        {
            GameplayEntry.Controller.UpdateWorkflow.OnUpdatePlayerModel -= OnUpdate;
            OnExitState();
        }

        protected void SwitchTo(PlayerMovementState state)
        {
            GameplayEntry.Controller.Player.MovementStateMachine.SetState(state);
        }

        /// <summary>
        /// Adds the gravity of this frame to the vertical speed.
        /// </summary>
        protected void ApplyGravity(float gravity)
        {
            VerticalSpeed += gravity * Time.deltaTime;
        }

        protected virtual void OnEnterState()
        {
        }

        protected virtual void OnExitState()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnMainInputStateChanged(MainInput input, InputState state)
        {
        }

        protected virtual void OnRoadlineSafetyLevelChanged(SafetyLevel safetyLevel)
        {
            if (safetyLevel == SafetyLevel.Deadly)
            {
                SwitchTo(PlayerMovementState.DieFall);
            }
        }
    }
}
