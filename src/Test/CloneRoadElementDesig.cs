/*
 * Context-menu tool that copies road element data from one design to another. It reads the data
 * with the source segment's world position and applies it with the target segment's position.
 */
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.DevTool.LevelDesign;
using UnityEngine;

namespace GALDETRO.Test
{
    public class CloneRoadElementDesig : MonoBehaviour
    {
        [Header("Source")]
        [SerializeField]
        private RoadElementDesign sourceElement;
        [SerializeField]
        private Transform sourceSegment;

        [Header("Target")]
        [SerializeField]
        private RoadElementDesign targetElement;
        [SerializeField]
        private Transform targetSegment;

        [ContextMenu("Clone")]
        private void Clone()
        {
            // The segment positions are the reference points for reading here and for applying on
            // the next line.
            var data = sourceElement.EncapsulatedClass.GetRoadElementData(sourceSegment.position);
            targetElement.EncapsulatedClass.ApplyRoadElementData(targetSegment.position, data);

        }

    }
}
