/*
 * Jump, fall and dive tuning values with inspector-editable defaults, exposed through the movement
 * parameters interface. Upward speeds are positive, while gravities and the dive speed are
 * negative, so they point downward. Under constant acceleration, a jump speed of 12 against a
 * gravity of -30 would stop rising after 0.4 seconds at a height of 2.4 units. Fall and dive
 * gravities are stronger than the jump gravity.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    [Serializable]
    public class PlayerMovementParameters : IPlayerMovementParameters
    {
        [SerializeField]
        private float jumpSpeed = 12;
        [SerializeField]
        private float doubleJumpSpeed = 10;
        [SerializeField]
        private float jumpGravity = -30;
        [SerializeField]
        private float doubleJumpGravity = -30;
        [SerializeField]
        private float fallGravity = -40;
        [SerializeField]
        private float diveSpeed = -15;
        [SerializeField]
        private float diveGravity = -60;
        [SerializeField]
        private float flipDuration = 0.3f;

        public float JumpSpeed { get { return jumpSpeed; } set { jumpSpeed = value; } }
        public float DoubleJumpSpeed { get { return doubleJumpSpeed; } set { doubleJumpSpeed = value; } }
        public float JumpGravity { get { return jumpGravity; } set { jumpGravity = value; } }
        public float DoubleJumpGravity { get { return doubleJumpGravity; } set { doubleJumpGravity = value; } }
        public float FallGravity { get { return fallGravity; } set { fallGravity = value; } }
        public float DiveSpeed { get { return diveSpeed; } set { diveSpeed = value; } }
        public float DiveGravity { get { return diveGravity; } set { diveGravity = value; } }
        public float FlipDuration { get { return flipDuration; } set { flipDuration = value; } }
    }
}
