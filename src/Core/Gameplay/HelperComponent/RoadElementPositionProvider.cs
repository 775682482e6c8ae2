/*
 * Supplies a position computed when the road element model applies data: the element's transform
 * position plus its road segment position, passed through the modifier.
 */
using IgniteTween;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class RoadElementPositionProvider : PositionProvider, IRoadElementController
    {
        [SerializeField] private Vector3Modifier modifier;
        /// <summary>
        /// Stays at Vector3.zero until the first apply-data event after cloning.
        /// </summary>
        private Vector3 position;
        public override Vector3 Position => position;
        private IRoadElementModel roadElementModel;
        public IRoadElementModel RoadElementModel {
            get => roadElementModel;
            set => roadElementModel = value;
        }

        public void Initialize() {}

        public void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            // Only clones subscribe here, so an element that is never cloned keeps its zero
            // position.
            RoadElementModel.OnApplyData += RoadElementModel_OnApplyData;
        }

        private void RoadElementModel_OnApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            position = modifier.GetModified(roadElementDataCommon.RoadElementTransform.Position + (Vector3)roadSegmentModel.Position);
        }
    }
}
