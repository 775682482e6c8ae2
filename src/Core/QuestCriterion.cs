/*
 * Names the quantity a quest counts, from gathered gears and run distance to jumps and dives.
 */
namespace GALDETRO.Core
{
    /// <summary>
    /// What a quest counts.
    /// </summary>
    public enum QuestCriterion
    {
        CollectGears,
        RunDistance,
        Score,
        CollectPowerup,
        UseWeaponSkill,
        GetEquiqments,
        GetPet,
        UseSaveMe,
        PerformJump,
        PerformDive
    }
}
