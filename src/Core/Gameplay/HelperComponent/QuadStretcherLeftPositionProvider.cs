/*
 * Returns the position shifted left by half the world X scale. For example, x 5 with scale 4 gives
 * x 3.
 */
using IgniteTween;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class QuadStretcherLeftPositionProvider : PositionProvider
    {
        public override Vector3 Position => transform.position + new Vector3(-transform.lossyScale.x/2, 0, 0);
    }
}
