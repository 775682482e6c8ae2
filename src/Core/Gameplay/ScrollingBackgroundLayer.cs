/*
 * Parallax base: multiplies the camera position by per-axis ratios before passing it to the
 * subclass's OnUpdate. A ratio of 0.5 turns camera X 8 into 4, so the layer moves at half speed.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay
{
    public abstract class ScrollingBackgroundLayer:ScrollingBackground{
        [Header("ScrollingBackgroundLayer")]
        [SerializeField]
        private float cameraPositionXRatio = 1;
        [SerializeField]
        private float cameraPositionYRatio = 1;

        public override void UpdatePosition(float cameraPositionX, float cameraPositionY)
        {
			OnUpdate(cameraPositionX * cameraPositionXRatio,
				cameraPositionY * cameraPositionYRatio);
        }

	    protected abstract void OnUpdate(float cameraPositionX, float cameraPositionY);
    }

}
