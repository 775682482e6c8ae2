/*
 * Keys for stats that buffs can change: five powerup durations, then score and coin bonuses,
 * revive and life counts, coin values and the score for destroying obstacles.
 */
namespace GALDETRO.Core.Gameplay
{
    public enum BuffProperty {
        /// <summary>
        /// With no explicit values, these five take underlying values 0 to 4, which match their
        /// numeric suffixes.
        /// </summary>
        PowerupDuration_0_Wind,
        PowerupDuration_1_Thunder,
        PowerupDuration_2_Fire,
        PowerupDuration_3_Light,
        PowerupDuration_4_Dark,

        ChanceToDoubleObstacleDestroyScore,
        FinalScoreBonus,
        FinalCoinsBonus,

        ImmortalTimeAfterRevive,
        AutoReviveCount,
        ExtraLives,
        GoldCoinValue,
        SilverCoinValue,
        BronzeCoinValue,
        ObstacleDestroyScore
    }
}
