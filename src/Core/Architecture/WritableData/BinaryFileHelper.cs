/*
 * Moves raw bytes between memory and a file path with no format of its own: SaveFile creates or
 * overwrites the file at that path, and LoadFile reads the whole file back.
 */
using System.IO;


namespace GALDETRO.Core.Architecture.WritableData
{
    public static class BinaryFileHelper
    {
        public static void SaveFile(byte[] bytes, string path)
        {
            using FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            fileStream.Write(bytes, 0, bytes.Length);
            fileStream.Flush();
            fileStream.Close();
        }

        public static byte[] LoadFile(string path)
        {
            using FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            // The buffer is sized to the file length, so one Read call is asked for the entire
            // file.
            byte[] bytes = new byte[fileStream.Length];
            fileStream.Read(bytes, 0, bytes.Length);
            fileStream.Close();
            return bytes;
        }
    }
}
