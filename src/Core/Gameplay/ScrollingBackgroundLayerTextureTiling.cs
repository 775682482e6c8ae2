/*
 * Scrolls the mesh's main texture sideways: the ratio-scaled camera X divided by layerWidth
 * becomes the texture offset X (6 / 3 = 2), with offset Y held at 0.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
	[RequireComponent(typeof(MeshRenderer))]
    public class ScrollingBackgroundLayerTextureTiling:ScrollingBackgroundLayer{
        [SerializeField]
		private float layerWidth = 1;
		private MeshRenderer meshRenderer;

		protected override void OnUpdate(float cameraPositionX, float cameraPositionY)
        {
			SetMaterialOffsetX(cameraPositionX / layerWidth);
        }

		protected override void OnInitialize()
        {
			meshRenderer = GetComponent<MeshRenderer>();
		}

		private void SetMaterialOffsetX(float offsetX)
        {
			meshRenderer.material.mainTextureOffset = new Vector2(offsetX, 0);
		}
    }

}
