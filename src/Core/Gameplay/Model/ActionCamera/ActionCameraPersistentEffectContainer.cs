using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    /// <summary>
    /// The camera effects that last until they are removed; their positions and widths add up.
    /// </summary>
    public class ActionCameraPersistentEffectContainer : BoostContainer<CameraState>
    {
        protected override CameraState Add(CameraState value1, CameraState value2)
        {
            return new CameraState { Position = value1.Position + value2.Position, Width = value1.Width + value2.Width };
        }
    }
}
