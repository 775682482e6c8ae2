using GALDETRO.Core.Gameplay.RoadElement;

namespace GALDETRO.DevTool.LevelDesign {
	/// <summary>
	/// A road segment as it is edited in the level design tools. It converts to and from road
	/// segment data.
	/// </summary>
	public interface IRoadSegmentDesign {

        /// <summary>
        /// Set when the segment has been edited.
        /// </summary>
        bool  Dirty                                  { get; set; }
        /// <summary>
        /// Cursor position used while editing this segment.
        /// </summary>
        float CursorPosition                         { get; set; }
        /// <summary>
        /// Id of this road segment design.
        /// </summary>
        int   RoadSegmentDesignId                { get; set; }


        /// <summary>
        /// Return a road segment data created from this entity.
        /// </summary>
        /// <returns>Road Segment data that have all road element design data</returns>
        RoadSegmentData GetRoadSegmentData();


        /// <summary>
        /// Apply data to this entity and trigger any event that the entity has.
        /// </summary>
        /// <param name="roadSegmentData">Road segment data that will be applied</param>
        void ApplyRoadSegmentData(IRoadSegmentData roadSegmentData);

	}
}
