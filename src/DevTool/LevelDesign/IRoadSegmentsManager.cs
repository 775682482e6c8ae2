using GALDETRO.Core.Gameplay.RoadElement;

namespace GALDETRO.DevTool.LevelDesign {
	
	/// <summary>
	/// An interface of RoadSegmentsDataManager
	/// </summary>
	/// <remarks>
	/// This class manage the actual data that would be stored with extension
	/// .segmentdesigndata
	/// This would be used as a source of road segment data later used in game.
	/// 
	/// Note that this class should only manage data, not visual representation data.
	/// </remarks>
	public interface IRoadSegmentsManager {
		
		/// <summary>
		/// Save a road segment data to a variable that will be serialized.
		/// </summary>
		void SaveRoadSegmentData(int roadSegmentId, RoadSegmentData roadSegmentData);

		
		/// <summary>
		/// Returns a road segment design info.
		/// </summary>
		RoadSegmentDesignInfo GetRoadSegmentDesignInfo(int roadSegmentId);

		
		/// <summary>
		/// Returns a road segment data.
		/// </summary>
		IRoadSegmentData GetRoadSegmentData(int roadSegmentId);
		
	}
}
