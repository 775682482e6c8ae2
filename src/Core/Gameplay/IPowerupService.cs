/*
 * Returns the duration of a powerup given its integer id.
 */
namespace GALDETRO.Core.Gameplay
{
    public interface IPowerupService
    {
        float GetDuration(int powerupId);
    }
}
