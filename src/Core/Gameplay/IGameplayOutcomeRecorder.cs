/*
 * Takes raw outcome values, raises an event with the final value added, and exposes the collected
 * outcome.
 */
namespace GALDETRO.Core.Gameplay
{
    public interface IGameplayOutcomeRecorder
    {
        event FinalGameplayOutcomeValueAddedHandler FinalValueAdded;
        void AddValue(GameplayOutcomeItem item, float rawValue);
        IGameplayOutcome GameplayOutcome { get; }
    }
}
