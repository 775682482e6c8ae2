using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.Explosion
{
    /// <summary>
    /// Pool of explosions, one prototype per kind.
    /// </summary>
    public class ExplosionsPool : MultiPrototypesPool<IExplosiveObject>, IExplosionsPool
    {
    }
}
