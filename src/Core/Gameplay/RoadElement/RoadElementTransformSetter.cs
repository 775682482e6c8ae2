/*
 * Places the element's Unity transform from the placement data each time the model applies data,
 * subscribing in the clone callback so only clones respond.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementTransformSetter : RoadElementController
    {
        [SerializeField]
        private Transform roadElementUnityTransform;

        [SerializeField]
        private Vector3Modifier positionModifier;


        public override void Initialize()
        {
            
        }

        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            this.RoadElementModel.OnApplyData += RoadElementModel_OnApplyData;
        }


        private void RoadElementModel_OnApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            RoadElementTransform roadElementTransform = roadElementDataCommon.RoadElementTransform;
            // Without a segment, the transform is placed relative to the origin instead of to the
            // segment's position.
            Vector2 roadSegmentPosition = Vector2.zero;
            if (this.RoadElementModel.RoadSegmentModel != null)
            {
                // Read from the model rather than from the handler argument; both hold the same
                // segment because ApplyData stores it before raising the event.
                roadSegmentPosition = this.RoadElementModel.RoadSegmentModel.Position;
            }
            RoadElementHelper.RoadElementTransformToUnityTransform(roadElementTransform, roadElementUnityTransform, roadSegmentPosition, positionModifier);
        }



        public void Reset()
        {
            roadElementUnityTransform = GetRoadElementModelComponent().transform;
        }
    }
}
