/*
 * Returns road segment data for an integer road segment id.
 */
namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadSegmentDataManager
    {
        IRoadSegmentData GetRoadSegmentData(int roadSegmentId);
    }
}
