/*
 * Runs BinaryFileHelper calls against files in Unity's persistent data folder, so callers pass a
 * bare file name. FileExist lets them check first, since opening a missing file for LoadFile
 * throws.
 */
using System.IO;
using UnityEngine;

namespace GALDETRO.Core.Architecture.WritableData
{
    public static class PersistentFileHelper
    {
        public static void SaveFile(byte[] bytes, string fileName)
        {
            BinaryFileHelper.SaveFile(bytes, GetPath(fileName));
        }

        public static byte[] LoadFile(string fileName)
        {
            return BinaryFileHelper.LoadFile(GetPath(fileName));
        }

        public static bool FileExist(string fileName)
        {
            return File.Exists(GetPath(fileName));
        }

        private static string GetPath(string fileName)
        {
            return Application.persistentDataPath + "/" + fileName;
        }
    }
}
