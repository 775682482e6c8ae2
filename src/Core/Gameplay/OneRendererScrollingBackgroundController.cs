/*
 * Parallax scrolling for one mesh whose material has two texture layers. Each layer's horizontal
 * offset is camera X divided by layerWidth times that layer's ratio: X 10, width 20 and ratio 0.5
 * give 0.25. Camera Y is ignored.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
	[RequireComponent(typeof(MeshRenderer))]
    public class OneRendererScrollingBackgroundController : ScrollingBackground {
        
		[SerializeField]
		private float layerWidth = 1;
        [SerializeField]
        private float layer0ScrollingRatio = 0.5f;
        [SerializeField]
        private float layer1ScrollingRatio = 0.5f;
        private Material targetMaterial;

        public override void UpdatePosition(float cameraPositionX, float cameraPositionY)
        {
			targetMaterial.SetTextureOffset("_MainTex", new Vector2(cameraPositionX / layerWidth * layer0ScrollingRatio, 0));
            targetMaterial.SetTextureOffset("_Layer1Tex", new Vector2(cameraPositionX / layerWidth * layer1ScrollingRatio, 0));
        }

        protected override void OnInitialize()
        {
			// UpdatePosition needs this material, which is only assigned here.
			targetMaterial = GetComponent<MeshRenderer>().material;
		}
    }

}
