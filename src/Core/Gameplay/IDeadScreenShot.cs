/*
 * Generates a share texture on request and exposes the texture that results.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public interface IDeadScreenShot
    {
        Texture2D ShareTexture { get; }
        void GenerateShareTexture();
    }
}
