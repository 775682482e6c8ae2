using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.GreenPower
{
    /// <summary>
    /// Pool of green power objects, one prototype per kind.
    /// </summary>
    public class GreenPowerPool : MultiPrototypesPool<IGreenPowerObject>, IGreenPowerPool
    {
    }
}
