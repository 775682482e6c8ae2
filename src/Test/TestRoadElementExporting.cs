/*
 * Context-menu test that reads road element data from the RoadElementDesign on this object,
 * passing the world origin as the position.
 */
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.DevTool.LevelDesign;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestRoadElementExporting : MonoBehaviour
    {
        [ContextMenu("Export")]
        private void Export()
        {
            RoadElementDataCommon roadElementData = GetComponent<RoadElementDesign>().EncapsulatedClass.GetRoadElementData(Vector2.zero);
        }
    }
}
