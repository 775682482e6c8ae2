using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// A road segment in a design scene: its length, design speed and level, and the road element
	/// designs among its children.
	/// </summary>
	public class RoadSegmentDesign : ClassEncapsulator<IRoadSegmentDesign>, IRoadSegmentDesign {

		[SerializeField]
		private int roadSegmentDesignId;
		[SerializeField]
		private float length = 5;
		[SerializeField]
		private float designSpeed = 10;
		[SerializeField]
		private int level;

		private bool dirty;
		private float cursorPosition;

		public bool Dirty
		{
			get { return dirty; }
			set { dirty = value; }
		}

		public float CursorPosition
		{
			get { return cursorPosition; }
			set { cursorPosition = value; }
		}

		public int RoadSegmentDesignId
		{
			get { return roadSegmentDesignId; }
			set { roadSegmentDesignId = value; }
		}

		/// <summary>
		/// Elements are taken relative to this object's position and sorted by x, as the game
		/// expects them.
		/// </summary>
		public RoadSegmentData GetRoadSegmentData()
		{
			var sortedRoadElements = new List<RoadElementDataCommon>();
			foreach (var roadElementDesign in GetComponentsInChildren<RoadElementDesign>())
			{
				sortedRoadElements.Add(roadElementDesign.GetRoadElementData(transform.position));
			}
			sortedRoadElements.Sort((a, b) => a.RoadElementTransform.PositionX.CompareTo(b.RoadElementTransform.PositionX));
			return new RoadSegmentData(length, designSpeed, level, sortedRoadElements);
		}

		/// <summary>
		/// Replaces the element designs among the children with new ones made from the data, and
		/// marks the segment dirty.
		/// </summary>
		public void ApplyRoadSegmentData(IRoadSegmentData roadSegmentData)
		{
			length = roadSegmentData.Length;
			designSpeed = roadSegmentData.DesignSpeed;
			level = roadSegmentData.Level;
			foreach (var roadElementDesign in GetComponentsInChildren<RoadElementDesign>(true))
			{
				DestroyImmediate(roadElementDesign.gameObject);
			}
			foreach (var roadElementData in roadSegmentData.SortedRoadElements)
			{
				var roadElementDesign = new GameObject("RoadElement " + roadElementData.ElementId).AddComponent<RoadElementDesign>();
				roadElementDesign.transform.SetParent(transform);
				roadElementDesign.ApplyRoadElementData(transform.position, roadElementData);
			}
			dirty = true;
		}

		protected override IRoadSegmentDesign GetEncapsulatedClass()
		{
			return this;
		}
	}

}
