namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// A road element prototype as the level design tools list it.
	/// </summary>
	public class RoadElementPrototype {
	}

}
