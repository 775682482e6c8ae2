/*
 * Design values for the camera width: normal, maximum and minimum.
 */
namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    public interface IActionCameraDesignParameters
    {
        float WidthNormal { get; }
        float WidthMax { get; }
        float WidthMin { get; }
    }
}
