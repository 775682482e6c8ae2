/*
 * Turns objects into BinaryFormatter bytes and back. Clone chains Serialize into Deserialize to
 * get a deep copy, so every object in the graph must be serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GALDETRO.Core.Architecture.WritableData
{
    public static class BinarySerializationHelper
    {
        public static T Deserialize<T>(byte[] bytes)
        {
            var deserializer = new BinaryFormatter();
            Stream stream = new MemoryStream(bytes);
            // The cast throws if the stored object is not a T.
            return (T)deserializer.Deserialize(stream);
        }

        public static byte[] Serialize<T>(T dataObject)
        {
            var serializer = new BinaryFormatter();
            Stream stream = new MemoryStream();
            serializer.Serialize(stream, dataObject);
            return ((MemoryStream)stream).ToArray();
        }

        public static T Clone<T>(T originalObject)
        {
            return Deserialize<T>(
                Serialize<T>(originalObject)
            );
        }
    }
}
