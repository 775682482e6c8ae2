/*
 * Named gameplay configuration that picks a mode and the main road segment paver.
 */
using GALDETRO.Core.Gameplay.Controller;

namespace GALDETRO.Core.Gameplay.Model
{
    public interface IGameplaySetting
    {
        string Name { get; }
        GameplayMode Mode { get; }
        IRoadSegmentPaver MainRoadSegmentPaver { get; }
    }
}
