using System.Collections.Generic;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.DevTool.LevelDesign {

	/// <summary>
	/// Holds the design infos of road segments and the segment data saved for each, by id.
	/// </summary>
	public class RoadSegmentsManager : MonoBehaviour, IRoadSegmentsManager {

		[SerializeField]
		private List<RoadSegmentDesignInfo> roadSegmentsInfo = new List<RoadSegmentDesignInfo>();

		public List<RoadSegmentDesignInfo> RoadSegmentsInfo
		{
			get { return roadSegmentsInfo; }
		}

		/// <summary>
		/// Stores the data in the game's binary form in the info of that id, adding an info when
		/// there is none.
		/// </summary>
		public void SaveRoadSegmentData(int roadSegmentId, RoadSegmentData roadSegmentData)
		{
			var info = GetRoadSegmentDesignInfo(roadSegmentId);
			if (info == null)
			{
				info = new RoadSegmentDesignInfo() { RoadSegmentId = roadSegmentId };
				roadSegmentsInfo.Add(info);
			}
			info.SerializedRoadSegmentData = roadSegmentData.SerializeToBytes();
		}

		/// <summary>
		/// Null when no info has that id.
		/// </summary>
		public RoadSegmentDesignInfo GetRoadSegmentDesignInfo(int roadSegmentId)
		{
			return roadSegmentsInfo.Find(info => info.RoadSegmentId == roadSegmentId);
		}

		/// <summary>
		/// Null when no data was saved for that id.
		/// </summary>
		public IRoadSegmentData GetRoadSegmentData(int roadSegmentId)
		{
			var info = GetRoadSegmentDesignInfo(roadSegmentId);
			if (info == null || info.SerializedRoadSegmentData.Length == 0)
			{
				return null;
			}
			return RoadSegmentDataSerialization.DeserializeFromBytes(info.SerializedRoadSegmentData);
		}
	}

}
