/*
 * Tunable movement values: speeds and gravities for jump, double jump, fall and dive, plus the
 * flip duration. Every value can be set, so they can change at runtime through
 * IPlayerLocation.MovementParameters.
 */
namespace GALDETRO.Core.Gameplay.Model.Player
{
    public interface IPlayerMovementParameters
    {
        float JumpSpeed { get; set; }
        float DoubleJumpSpeed { get; set; }

        float JumpGravity { get; set; }
        float DoubleJumpGravity { get; set; }
        float FallGravity { get; set; }

        float DiveSpeed { get; set; }
        float DiveGravity { get; set; }

        float FlipDuration { get; set; }
    }
}
