/*
 * Player placement and movement: foot and weak points, cape and weapon slots, and a velocity with
 * an optional override. It also holds acceleration, a boost velocity container, movement
 * parameters and the horizontal speed recorded at death. MovementState and Flipped can be set and
 * have their own change events.
 */
using System;
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    /// <summary>
    /// Unknown is set to -1, so Run is 0 and the rest count up from there: Jump is 1, DoubleJump is
    /// 2, and DieBlown is 12.
    /// </summary>
    public enum PlayerMovementState { Unknown=-1, Run, Jump, DoubleJump, Fall, Dive, Flip, Stop, Mount, DieFall, DieWalk, DieAttachVertical, DieAttachHorizontal, DieBlown }

    /// <summary>
    /// Handlers receive both the old and the new state, so they can react to particular
    /// transitions.
    /// </summary>
    public delegate void PlayerMovementStateChangedHandler(PlayerMovementState oldState, PlayerMovementState newState);

    public interface IPlayerLocation
    {
        event PlayerMovementStateChangedHandler MovementStateChanged;
        event Action FlippedStateChanged;
        Vector3 FootPoint { get; set; }
        Vector3 WeakPoint { get; }
        Transform CapeSlot { get; }
        Transform WeaponSlot { get; }
        Vector3 Velocity { get; set; }

        /// <summary>
        /// The override is a separate flag and vector next to Velocity, so setting OverrideVelocity
        /// leaves Velocity unchanged.
        /// </summary>
        bool UseOverrideVelocity { get; set; }
        Vector3 OverrideVelocity { get; set; }

        Vector3 Acceleration { get; set; }
        Vector3BoostContainer BoostVelocityContainer { get; }
        PlayerMovementState MovementState { get; set; }
        bool Flipped { get; set; }
        IPlayerMovementParameters MovementParameters { get; }
        float SpeedXAtDeath { get; set; }
    }
}
