/*
 * Read-only view of the results of a run, with one float for each outcome item.
 */
namespace GALDETRO.Core.Gameplay
{
    public interface IGameplayOutcome
    {
        float GetOutcomeValue(GameplayOutcomeItem item);
    }
}
