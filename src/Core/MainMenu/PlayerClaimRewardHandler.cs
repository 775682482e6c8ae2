namespace GALDETRO.Core.MainMenu {

    /// <summary>
    /// Signature for a player claim reward event.
    /// </summary>
    /// <param name="quest">The quest that was completed by player.</param>
    /// <param name="idInListView">The index of the reward in the list view.</param>
    public delegate void PlayerClaimRewardHandler(IQuest quest, int idInListView);

}
