namespace GALDETRO.Core.MainMenu {
	
	/// <summary>
	/// Interface of character loader.
	/// </summary>
	public interface ICharacterBoxChracterViewLoader {
		
		/// <summary>
		/// Returns whether the characer loader is loading the current character.
		/// </summary>
		bool IsVewingCurrentCharacterId { get; }
		
		/// <summary>
		/// Returns current character id that this character loader is viewing.
		/// </summary>
		int ViewingCharacterId { get; }
		
		
		/// <summary>
		/// Sets character id for load to view.
		/// </summary>
		/// <param name="characterId">Character ID</param>
		void ViewCharacterId(int characterId);
		
		
		/// <summary>
		/// Sets current character owned by the player for load to view.
		/// </summary>
		void ViewCurrentOwnedCharacter();

	}

}
