using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay
{
	public interface IScrollingBackground: ISimpleRenderer
    {
		void UpdatePosition(float cameraPositionX, float cameraPositionY);
    }

	public abstract class ScrollingBackground : SimpleRenderer, IScrollingBackground
    {
        public abstract void UpdatePosition(float cameraPositionX, float cameraPositionY);
    }

}
