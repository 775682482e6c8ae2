/*
 * Pool membership contracts: the base adds an in-pool flag to cloning, and the derived contract
 * also holds a reference to its owning pool, which can be set.
 */
using UnityEngine;

namespace GALDETRO.Core.Architecture.Pool
{
    public interface IPoolMemberBase<T> : ICloneable<T> {
        bool InPool { get; set; }
    }

    public interface IPoolMember<T> : IPoolMemberBase<T>, ICloneable<T> {
        IPool<T> Pool { get; set; }
    }
}
