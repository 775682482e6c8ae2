using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {
	
	
	/// <summary>
	/// Looks up road element prototypes and their design objects by element id or by name for the
	/// level design tools.
	/// </summary>
	public interface IRoadElementPrototypeManager {
		
		/// <summary>
		/// Returns number of RoadElementPrototype.
		/// </summary>
		int NumberOfElements { get; }
		
		/// <summary>
		/// Find and returns RoadElementPrototype with a specified elementId.
		/// </summary>
		IRoadElementDesign GetRoadElementDesign(int elementId);


		/// <summary>
		/// Returns the design game object for the given element id.
		/// </summary>
		GameObject GetRoadElementDesignGameObject(int elementId);
		
		/// <summary>
		/// Find and returns RoadElementPrototype with a specified elementId.
		/// </summary>
		RoadElementPrototype GetRoadElementPrototype(int elementId);

		/// <summary>
		/// Return an array of RoadElementPrototype with all instances except default element.
		/// </summary>
		RoadElementPrototype[] AllRoadElements { get; }
		
		/// <summary>
		/// Return an array of RoadElementPrototype with all instances that have a specified
		/// string in their name except default element.
		/// </summary>
		RoadElementPrototype[] SearchRoadElements(string keyWord);
		
		/// <summary>
		/// Return an array of RoadElementPrototype with all instances that have a specified
		/// string in their name except default element and is the specified RoadElementType.
		/// </summary>
		RoadElementPrototype[] SearchRoadElements(RoadElementType elementType, string keyWord);
		
		
		/// <summary>
		/// Icon used for the default road element.
		/// </summary>
		Texture DefaultRoadElementIcon { get; }
	}

}
