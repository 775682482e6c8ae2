using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.Explosion
{
    /// <summary>
    /// The pool of explosions, one prototype per kind.
    /// </summary>
    public interface IExplosionsPool : IMultiPrototypesPool<IExplosiveObject>
    {
    }
}
