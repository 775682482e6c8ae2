/*
 * Abstract base joining SimpleRenderer with IScrollingBackground; each subclass decides how a
 * camera position moves it.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay
{
	public abstract class ScrollingBackground : SimpleRenderer, IScrollingBackground
    {
        public abstract void UpdatePosition(float cameraPositionX, float cameraPositionY);
    }

}
