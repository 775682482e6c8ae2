/*
 * Road element service that groups the pool, loader, spawner and registry of live elements.
 */
namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IRoadElementService {
        IRoadElementPool RoadElementPool { get; }
        IRoadElementLoader RoadElementLoader { get; }
        IRoadElementSpawner RoadElementSpawner { get; }
        IAliveRoadElementManager AliveRoadElementManager { get; }
    }
}
