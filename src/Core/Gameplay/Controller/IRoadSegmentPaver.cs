/*
 * Road paving contracts. A paver can be initialized and updated, and it is told when the player
 * leaves the bonus scene. It can produce another paver through Instantiate or expose one through
 * LifeTimeInstance. The controller contract has only the bonus scene exit call.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    public interface IRoadSegmentPaver {
        void Initialize();
        void OnPlayerExitBonusScene();
        void RoadSegmentPaverUpdate();
        IRoadSegmentPaver Instantiate();
        IRoadSegmentPaver LifeTimeInstance {get;}
    }

    public interface IRoadSegmentPaverController
    {
        void OnPlayerExitBonusScene();
    }
}
