namespace GALDETRO.Core.MainMenu {
	
	/// <summary>
	/// Interface of pet loader.
	/// </summary>
	public interface IMainMenuPetLoader {
		
		/// <summary>
		/// Returns id of current pet that this loader is viewing.
		/// </summary>
		int ViewingPetId { get; }
		
		/// <summary>
		/// Set current pet owned by the player for load to view.
		/// </summary>
		void ViewCurrentPet();
		
		/// <summary>
		/// Set pet id for view.
		/// </summary>
		void ViewPetId(int petId);
	}

}
