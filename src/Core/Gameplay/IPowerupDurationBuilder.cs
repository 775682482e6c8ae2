/*
 * Produces an array of powerup durations as floats.
 */
namespace GALDETRO.Core.Gameplay
{
    public interface IPowerupDurationBuilder
    {
        float[] GetDurations();
    }
}
