namespace GALDETRO.Core
{
    public delegate void QuestCompleletedHandler(IQuest quest);

    /// <summary>
    /// Tracks the registered quests and advances them by criterion.
    /// </summary>
    public interface IQuestUpdater
    {
        event QuestCompleletedHandler QuestCompleted;

        void Register(IQuest quest);
        void Unregister(IQuest quest);
        void UpdateCriterionValue(QuestCriterion questCriterion, float increasedValue, bool saveImmediately);
        void SetCurrentCharacterId(int characterId);
        void SaveAllRegisteredQuests();
    }
}
