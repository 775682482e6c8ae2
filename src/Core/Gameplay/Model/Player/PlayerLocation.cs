/*
 * Keeps the player's placement and motion as plain serializable state that other code reads and
 * writes, and Advance moves the foot point once per call from that state. The movement state and
 * flip setters raise their events only on a real change, so listeners see transitions and not
 * repeated assignments. The weak point, cape slot and weapon slot are scene transforms, so they
 * give live positions.
 */
using System;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    /// <summary>
    /// Where the player is and how it moves. Each frame the foot point advances by the velocity,
    /// or the override velocity when that is on, plus the boost.
    /// </summary>
    [Serializable]
    public class PlayerLocation : IPlayerLocation
    {
        [SerializeField]
        private Vector3 footPoint;
        [SerializeField]
        private Vector3 velocity;
        [SerializeField]
        private Transform weakPoint;
        [SerializeField]
        private Transform capeSlot;
        [SerializeField]
        private Transform weaponSlot;
        [SerializeField]
        private PlayerMovementParameters movementParameters = new PlayerMovementParameters();

        /// <summary>
        /// Starts at Run; because the setter compares first, assigning Run before any other change
        /// raises no event.
        /// </summary>
        private PlayerMovementState movementState = PlayerMovementState.Run;
        private bool flipped;
        private Vector3BoostContainer boostVelocityContainer = new Vector3BoostContainer();

        public event PlayerMovementStateChangedHandler MovementStateChanged;
        public event Action FlippedStateChanged;

        public Vector3 FootPoint
        {
            get { return footPoint; }
            set { footPoint = value; }
        }

        public Vector3 WeakPoint
        {
            // Read from the transform on each call, so it gives the weak point's current world
            // position.
            get { return weakPoint.position; }
        }

        public Transform CapeSlot
        {
            get { return capeSlot; }
        }

        public Transform WeaponSlot
        {
            get { return weaponSlot; }
        }

        public Vector3 Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        /// <summary>
        /// When true, Advance uses OverrideVelocity instead of Velocity but still adds the boost;
        /// Velocity keeps its value for when the override is turned off.
        /// </summary>
        public bool UseOverrideVelocity { get; set; }

        public Vector3 OverrideVelocity { get; set; }

        public Vector3 Acceleration { get; set; }

        public Vector3BoostContainer BoostVelocityContainer
        {
            get { return boostVelocityContainer; }
        }

        public PlayerMovementState MovementState
        {
            get { return movementState; }
            set
            {
                // A same-value assignment returns here, so MovementStateChanged always receives
                // two different states.
                if (movementState == value)
                {
                    return;
                }

                var oldState = movementState;
                movementState = value;
                if (MovementStateChanged != null)
                {
                    MovementStateChanged(oldState, value);
                }
            }
        }

        public bool Flipped
        {
            get { return flipped; }
            set
            {
                // As with the movement state, only a real change raises FlippedStateChanged.
                if (flipped == value)
                {
                    return;
                }

                flipped = value;
                if (FlippedStateChanged != null)
                {
                    FlippedStateChanged();
                }
            }
        }

        public IPlayerMovementParameters MovementParameters
        {
            get { return movementParameters; }
        }

        public float SpeedXAtDeath { get; set; }

        public void Advance(float deltaTime)
        {
            var currentVelocity = UseOverrideVelocity ? OverrideVelocity : Velocity;
            // One step at constant velocity, for example velocity (8,0,0), boost (2,0,0) and
            // deltaTime 0.5 move the foot point 5 units along x.
            footPoint += (currentVelocity + boostVelocityContainer.BoostedValue) * deltaTime;
        }
    }
}
