/*
 * Green power service that exposes its pool and its manager.
 */
namespace GALDETRO.Core.Gameplay.GreenPower
{
    public interface IGreenPowerService
    {
        IGreenPowerPool Pool { get;}
        IGreenPowerManager GreenPowerManager { get; }
    }
}
