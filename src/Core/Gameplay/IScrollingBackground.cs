/*
 * Background that is also a simple renderer and repositions itself from the camera's x and y.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public interface IScrollingBackground : GALDETRO.Core.Architecture.ISimpleRenderer
    {
        void UpdatePosition(float cameraPositionX, float cameraPositionY);

    }
}
