namespace GALDETRO.Core.Gameplay.RoadElement {

    /// <summary>
    /// Applies road element data to a road segment model.
    /// </summary>
    /// <param name="roadElementDataCommon">The road element data to apply.</param>
    /// <param name="roadSegmentModel">The road segment model receiving the data.</param>
    public delegate void RoadElementApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel);

}
