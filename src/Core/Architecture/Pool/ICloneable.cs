/*
 * Generic copy contract whose Clone returns a value of the type parameter rather than an object.
 */
using UnityEngine;

namespace GALDETRO.Core.Architecture.Pool
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
