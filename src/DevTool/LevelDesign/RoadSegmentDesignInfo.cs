using System;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// What a road segments manager knows of one road segment: its name, description and id,
	/// whether it is shared, and the segment data saved for it.
	/// </summary>
	[Serializable]
	public class RoadSegmentDesignInfo {

		[SerializeField]
		private string name;
		[SerializeField]
		private string description;
		[SerializeField]
		private int roadSegmentId;
		[SerializeField]
		private bool sharedSegment;
		[SerializeField]
		private byte[] serializedRoadSegmentData = new byte[0];

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public int RoadSegmentId
		{
			get { return roadSegmentId; }
			set { roadSegmentId = value; }
		}

		public bool SharedSegment
		{
			get { return sharedSegment; }
			set { sharedSegment = value; }
		}

		/// <summary>
		/// The segment data in the game's binary form (RoadSegmentDataSerialization); empty until
		/// data is saved.
		/// </summary>
		public byte[] SerializedRoadSegmentData
		{
			get { return serializedRoadSegmentData; }
			set { serializedRoadSegmentData = value; }
		}
	}

}
