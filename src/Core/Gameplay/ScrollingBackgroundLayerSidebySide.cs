/*
 * A ScrollingBackgroundLayer whose update step receives the ratio-scaled camera position and
 * leaves the layer unchanged.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public class ScrollingBackgroundLayerSidebySide:ScrollingBackgroundLayer{
        [Header("ScrollingBackgroundLayerSidebySide")]
        [SerializeField]
        private int abc;

        protected override void OnUpdate(float cameraPositionX, float cameraPositionY){
        }
    }
}
