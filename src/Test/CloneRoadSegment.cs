/*
 * Context-menu tool that overwrites one road segment design with the data read from another.
 */
using GALDETRO.DevTool.LevelDesign;
using UnityEngine;

namespace GALDETRO.Test
{
    public class CloneRoadSegment : MonoBehaviour
    {
        [SerializeField]
        private RoadSegmentDesign sourceRoadSegment;
        [SerializeField]
        private RoadSegmentDesign targetRoadSegment;

        [ContextMenu("CLone")]
        private void Clone()
        {
            // The data is read from the source first and then applied to the target.
            targetRoadSegment.EncapsulatedClass.ApplyRoadSegmentData(sourceRoadSegment.EncapsulatedClass.GetRoadSegmentData());
        }
    }
}
