/*
 * Inspector test for the persistent file helper. It checks whether a named file exists, loads that
 * file's bytes into the serialized array, or saves the array under the name.
 */
using GALDETRO.Core.Architecture.WritableData;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestPersistentFileHelper : MonoBehaviour
    {
        [SerializeField]
        private string fileName;
        [SerializeField]
        private byte[] bytes;

        [ContextMenu("CheckExist")]
        private void CheckExist()
        {
            GALDETROLog.Log(PersistentFileHelper.FileExist(fileName));
        }

        [ContextMenu("LoadBytes")]
        private void LoadBytes()
        {
            // The loaded bytes replace the array, so they show in the inspector and can be saved
            // back.
            bytes = PersistentFileHelper.LoadFile(fileName);
        }

        [ContextMenu("SaveBytes")]
        private void SaveBytes()
        {
            PersistentFileHelper.SaveFile(bytes, fileName);
        }
    }
}
