namespace GALDETRO.Core.PlayerData {

    /// <summary>
    /// A wrapping class for all player data.
    /// </summary>
    public interface IPlayerDataManager {

        /// <summary>
        /// Character progress of the player.
        /// </summary>
        ICharacterProgress CharacterProgress       { get; }

        /// <summary>
        /// Pet progress of the player.
        /// </summary>
        IPetProgress       PetProgress             { get; }

        /// <summary>
        /// Finance progress of the player. (gold, diamond, energy)
        /// </summary>
        IFinanceProgress FinanceProgress        { get; }

        /// <summary>
        /// Weapon progress of the player.
        /// </summary>
        IWeaponProgress  WeaponProgress         { get; }

        /// <summary>
        /// Cape progress of the player.
        /// </summary>
        ICapeProgress CapeProgress           { get; }

        /// <summary>
        /// Gameplay statistics progress of the player.
        /// </summary>
        IGameplayStatisticsProgress  GameplayStatisticsProgress  { get; }

        /// <summary>
        /// Achievement progress of the player.
        /// </summary>
        IAchievementProgress           AchievementProgress       { get; }

        /// <summary>
        /// Daily quest progress that the player currently has.
        /// </summary>
        IDailyQuestProgress DailyQuestProgress       { get; }

        /// <summary>
        /// Game setting manager.
        /// </summary>
        IGameSetting GameSetting                { get; }

        /// <summary>
        /// Daily bonus progress of the player.
        /// Store data about a daily bonus that specified for each day.
        /// </summary>
        IDailyBonusProgress DailyBonusProgress { get; }

    }

}
