/*
 * Sums the values recorded for each outcome item over one run.
 */
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// The values recorded in one run, by item.
    /// </summary>
    public class GameplayOutcome : IGameplayOutcome
    {
        private readonly Dictionary<GameplayOutcomeItem, float> values = new Dictionary<GameplayOutcomeItem, float>();

        public float GetOutcomeValue(GameplayOutcomeItem item)
        {
            float value;
            // An item that was never added reads 0.
            return values.TryGetValue(item, out value) ? value : 0;
        }

        public void Add(GameplayOutcomeItem item, float value)
        {
            // Values accumulate, so adding 2 and then 3 to the same item gives 5.
            values[item] = GetOutcomeValue(item) + value;
        }
    }
}
