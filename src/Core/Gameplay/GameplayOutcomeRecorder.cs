namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Adds the values of the run to its outcome, and reports each value added.
    /// </summary>
    public class GameplayOutcomeRecorder : IGameplayOutcomeRecorder
    {
        private readonly GameplayOutcome gameplayOutcome = new GameplayOutcome();

        public event FinalGameplayOutcomeValueAddedHandler FinalValueAdded;

        public IGameplayOutcome GameplayOutcome
        {
            get { return gameplayOutcome; }
        }

        public void AddValue(GameplayOutcomeItem item, float rawValue)
        {
            gameplayOutcome.Add(item, rawValue);
            if (FinalValueAdded != null)
            {
                FinalValueAdded(item, rawValue);
            }
        }
    }
}
