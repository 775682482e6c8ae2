using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// A road element placed in a design scene: its element id, its transform and its parameters
	/// table make the element's data within a road segment.
	/// </summary>
	public class RoadElementDesign : ClassEncapsulator<IRoadElementDesign>, IRoadElementDesign {

		[SerializeField]
		private int elementId;

		public int ElementId
		{
			get { return elementId; }
			set { elementId = value; }
		}

		/// <summary>
		/// The position is taken relative to the segment's and the rotation is the angle about z.
		/// Without a parameters table the data has none.
		/// </summary>
		public RoadElementDataCommon GetRoadElementData(Vector2 roadSegmentPosition)
		{
			var roadElementTransform = new RoadElementTransform
			{
				PositionX = transform.position.x - roadSegmentPosition.x,
				PositionY = transform.position.y - roadSegmentPosition.y,
				ScaleX = transform.localScale.x,
				ScaleY = transform.localScale.y,
				Rotation = transform.rotation.eulerAngles.z
			};
			var parametersTable = GetComponent<ParametersTable>();
			return new RoadElementDataCommon(elementId, roadElementTransform, parametersTable == null ? null : new SerializableParametersTable(parametersTable), null);
		}

		/// <summary>
		/// Places the element relative to the segment as the game does, and copies the parameters
		/// into its table, adding one when it has none.
		/// </summary>
		public void ApplyRoadElementData(Vector2 roadSegmentPosition, RoadElementDataCommon roadElementDataCommon)
		{
			elementId = roadElementDataCommon.ElementId;
			RoadElementHelper.RoadElementTransformToUnityTransform(roadElementDataCommon.RoadElementTransform, transform, roadSegmentPosition, null);
			if (roadElementDataCommon.ParametersTable != null)
			{
				var parametersTable = GetComponent<ParametersTable>();
				if (parametersTable == null)
				{
					parametersTable = gameObject.AddComponent<ParametersTable>();
				}
				parametersTable.SetValues(roadElementDataCommon.ParametersTable);
			}
		}

		protected override IRoadElementDesign GetEncapsulatedClass()
		{
			return this;
		}
	}

}
