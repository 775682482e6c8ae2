namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// The service that holds the road segment data.
    /// </summary>
    public interface IRoadSegmentDataService
    {
    }
}
