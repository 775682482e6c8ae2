using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// A quest: a criterion value to reach, in a context, for a reward.
    /// </summary>
    public interface IQuest
    {
        string QuestName { get; }
        Sprite QuestIcon { get; }
        QuestCriterion Criterion { get; }
        QuestContext Context { get; }
        GameCost Reward { get; }
        bool Completed { get; }
        bool RewardedFlag { get; set; }
        bool MeetCurrentConditionFlag { get; set; }

        void IncreaseCriterionValue(float increment);
        void ResetQuest();
        void SaveData();
        string GetProgressDescription(string progressColor);
    }
}
