/*
 * Declares a parameterless delegate type that returns an int id.
 */
namespace GALDETRO.DevTool.LevelDesign {
	
	public delegate int IdApplierHandler();

}
