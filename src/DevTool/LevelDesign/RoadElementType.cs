namespace GALDETRO.DevTool.LevelDesign {
	/// <summary>
	/// Road element type defines each element behaviour and how it should be setting up.
	/// </summary>
    public enum RoadElementType {
		/// <summary>
		/// Member order sets the underlying values, so add new types at the end.
		/// </summary>
		Control,			// For go left and right control
		PowerUp,			// For health/ skill adding.
		Obstacle,			// Generic type
		Demo				// Use for level design demonstration
    }
}
