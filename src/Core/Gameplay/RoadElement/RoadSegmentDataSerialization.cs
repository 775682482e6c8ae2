/*
 * Binary round trip for segment data. SerializeToBytes is an extension on RoadSegmentData, and
 * DeserializeFromBytes returns the data typed as IRoadSegmentData, which is how
 * RoadSegmentDataManager uses it.
 */
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public static class RoadSegmentDataSerialization
    {
        public static byte[] SerializeToBytes(this RoadSegmentData serializableRoadSegmentData)
        {
            return BinarySerializationHelper.Serialize(serializableRoadSegmentData);
        }

        public static IRoadSegmentData DeserializeFromBytes(byte[] bytes)
        {
            return BinarySerializationHelper.Deserialize<IRoadSegmentData>(bytes);
        }
    }
}
