using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.GreenPower
{
    /// <summary>
    /// The pool of green-power objects, one prototype per kind.
    /// </summary>
    public interface IGreenPowerPool : IMultiPrototypesPool<IGreenPowerObject>
    {
    }
}
