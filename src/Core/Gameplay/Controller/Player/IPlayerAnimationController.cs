/*
 * Animation contract that fires a named trigger on the player.
 */
namespace GALDETRO.Core.Gameplay.Controller.Player
{
    public interface IPlayerAnimationController
    {
        void SetTrigger(string triggerName);
    }
}
