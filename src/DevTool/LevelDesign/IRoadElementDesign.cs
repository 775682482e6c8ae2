using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {
	
	/// <summary>
	/// An object that hold the current roadelement's element id and be able to 
	/// get/ set RoadElementDataCommon.
	/// </summary>
	public interface IRoadElementDesign {

		/// <summary>
		/// Get or set element id
		/// </summary>
		int ElementId { get; set; }

		/// <summary>
		/// Return data that have been setup in inspector and will be used as a part
		/// of road segment data.
		/// </summary>
		RoadElementDataCommon GetRoadElementData(Vector2 roadSegmentPosition);
		
		/// <summary>
		/// Apply road element data to the design object that will be able to trigger
		/// editor events on screen or inspector.
		/// </summary>
		/// <param name="roadElementDataCommon">Road element data.</param>
		void ApplyRoadElementData(Vector2 roadSegmentPosition, RoadElementDataCommon roadElementDataCommon);

	}

}
