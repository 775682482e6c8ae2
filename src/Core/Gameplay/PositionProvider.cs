using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// A component that gives a position.
    /// </summary>
    public abstract class PositionProvider : MonoBehaviour, IPositionProvider
    {
        public abstract Vector3 Position { get; }
    }
}
