/*
 * Time effect contract that turns an effect's progress value into a time scale.
 */
namespace GALDETRO.Core.Gameplay.Controller.ActionTime
{
    public interface IActionTimeEffectController
    {
        float UpdateTimeScale(float progress);
    }
}
