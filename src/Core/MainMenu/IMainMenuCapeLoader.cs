namespace GALDETRO.Core.MainMenu {
	
	/// <summary>
	/// Interface of cape loader.
	/// </summary>
	public interface IMainMenuCapeLoader {
		
		/// <summary>
		/// Returns current character id that this cape loader is viewing.
		/// </summary>
		int ViewingCapeId { get; }
		
		/// <summary>
		/// Sets cape id for loader.
		/// </summary>
		/// <param name="capeId">Cape ID</param>
		void ViewCapeId(int capeId);
		
		/// <summary>
		/// Sets current cape owned by the player for load to view.
		/// </summary>
		void ViewCurrentCape();

	}

}
