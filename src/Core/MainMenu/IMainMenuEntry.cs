namespace GALDETRO.Core.MainMenu {

    /// <summary>
    /// Interface for main menu manager.
    /// </summary>
    public interface IMainMenuEntry {

    	/// <summary>
    	/// The character box that shows the character with its weapon, pet and cape.
    	/// </summary>
    	ICharacterBox CharacterBox { get; }

    }

}
