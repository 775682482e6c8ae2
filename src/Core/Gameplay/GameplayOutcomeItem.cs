/*
 * Keys for per-run statistics, which are passed to IGameplayOutcomeRecorder.AddValue and read back
 * through IGameplayOutcome.GetOutcomeValue.
 */
namespace GALDETRO.Core.Gameplay
{
    public enum GameplayOutcomeItem
    {
        GearsFinalCollected,
        DistanceRun,
        ScoreFinal,
        DiamondComsumed,
        EnemyDestroyed,
        PowerUpCollected,
        WeaponActivations,  
        DiamondsFinalCollected
    }
}
