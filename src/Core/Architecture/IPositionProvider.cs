using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Gives a position that may change over time.
    /// </summary>
    public interface IPositionProvider
    {
        Vector3 Position { get; }
    }
}
