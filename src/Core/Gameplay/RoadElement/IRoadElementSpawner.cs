/*
 * Spawns a road element model from common element data within a road segment model.
 */
namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadElementSpawner
    {
        IRoadElementModel Spawn(RoadElementDataCommon roadElementData, IRoadSegmentModel roadSegmentModel);
    }
}
