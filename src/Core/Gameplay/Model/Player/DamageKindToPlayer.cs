/*
 * Kinds of damage to the player: a knockback or a deadly hit.
 */
namespace GALDETRO.Core.Gameplay.Model.Player
{
    public enum DamageKindToPlayer
    {
        KnockBack, Deadly
    }
}
