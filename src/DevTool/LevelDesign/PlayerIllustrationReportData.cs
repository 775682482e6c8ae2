namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// Whether the player illustration can be drawn, and why not when it cannot.
	/// </summary>
	public struct PlayerIllustrationReportData {

		public bool successful;
		/// <summary>
		/// Null when successful.
		/// </summary>
		public string errorMessage;
	}

}
