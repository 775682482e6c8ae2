namespace GALDETRO.Core.MainMenu {
	
	/// <summary>
	/// Interface of the weapon loader. It either shows the weapon the player owns or a weapon
	/// picked by id.
	/// </summary>
	public interface IMainMenuWeaponLoader {
		
		/// <summary>
		/// Return id of current weapon that this loader is viewing.
		/// </summary>
		int ViewingWeaponId { get; }
		
		/// <summary>
		/// Set loader to view weapon that player owns.
		/// </summary>
		void ViewCurrentWeapon();

		/// <summary>
		/// Sets weapon id to be loaded by this loader.
		/// </summary>
		/// <param name="weaponId">Weapon ID</param>
		void ViewWeaponId(int weaponId);
	}

}
