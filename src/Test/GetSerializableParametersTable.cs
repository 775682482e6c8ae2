/*
 * Round-trips this GameObject's parameters table through a BinaryFormatter in memory, to check
 * that it serializes and deserializes.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Gameplay.RoadElement;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

namespace GALDETRO.Test
{
    public class GetSerializableParametersTable : MonoBehaviour
    {
        [ContextMenu("GetTheTable")]
        private void GetTheTable()
        {
            var table = GetComponent<IParametersTableListableKeys>();
            // Wraps the first component implementing IParametersTableListableKeys in its
            // serializable form.
            var serializableParametersTable = new SerializableParametersTable(table);



            MemoryStream memoryStream = new MemoryStream();
            var binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, serializableParametersTable);

            // Rewinds the stream so deserialization reads from the start of what was just written.
            memoryStream.Position = 0;
            // The cast throws if the stream holds some other type.
            var deserializedParametersTable = (SerializableParametersTable)binaryFormatter.Deserialize(memoryStream);

            new RoadElementDataCommon(0, new RoadElementTransform(), null, null);
        }
    }
}
