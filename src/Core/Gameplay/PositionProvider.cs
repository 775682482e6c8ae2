using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// A component that gives a position, set up in the inspector.
    /// </summary>
    public abstract class PositionProvider : MonoBehaviour, IPositionProvider
    {
        public abstract Vector3 Position { get; }
    }
}
