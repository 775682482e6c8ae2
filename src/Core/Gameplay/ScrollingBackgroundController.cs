/*
 * Groups scrolling backgrounds. On initialization it collects every IScrollingBackground on itself
 * and its children, initializes them, and forwards each camera position to all of them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay
{
    public class ScrollingBackgroundController : ScrollingBackground
    {
        private List<IScrollingBackground> layers = new List<IScrollingBackground>();
        
        public override void UpdatePosition(float cameraPositionX, float cameraPositionY)
        {
            foreach (var layer in layers)
            {
                layer.UpdatePosition(cameraPositionX, cameraPositionY);
            }
        }

        protected override void OnInitialize()
        {
            GetLayers();
            InitializeLayers();
        }
        
        private void GetLayers()
        {
            GetComponentsInChildren<IScrollingBackground>(layers);
            // GetComponentsInChildren includes this component, which would otherwise call back
            // into itself without end.
            layers.Remove(this);
        }
        private void InitializeLayers()
        {
			foreach (var layer in layers) {
				layer.Initialize();
			}
        }
    }
}
