using System;
using UnityEngine;

namespace GALDETRO.Core.Architecture.WritableData
{
    /// <summary>
    /// An asset whose current data is saved to a file named after the asset under the persistent
    /// data path. The data is loaded from that file on first use, or copied from the default data
    /// when there is no file yet.
    /// </summary>
    public abstract class WritableScriptableObject<T> : ScriptableObject, IWritableData<T>, IWritableScriptableObjectHelper
    {
        [SerializeField]
        protected T defaultData;

        [SerializeField]
        protected T currentData;

        [NonSerialized]
        private bool dataLoaded;

        public T Data
        {
            get
            {
                if (!dataLoaded)
                {
                    LoadData();
                }

                return currentData;
            }
            set
            {
                currentData = value;
                dataLoaded = true;
            }
        }

        private string FileName
        {
            get { return name; }
        }

        public void SaveData()
        {
            PersistentFileHelper.SaveFile(BinarySerializationHelper.Serialize(Data), FileName);
        }

        public void Editor_LoadCurrentData()
        {
            LoadData();
        }

        public virtual void OnValidate()
        {
        }

        protected void CopyDefaultDataToCurrentData()
        {
            currentData = BinarySerializationHelper.Clone(defaultData);
            dataLoaded = true;
        }

        /// <summary>
        /// Runs after the current data is loaded or copied from the default data.
        /// </summary>
        protected virtual void OnDataLoaded()
        {
        }

        private void LoadData()
        {
            if (PersistentFileHelper.FileExist(FileName))
            {
                currentData = BinarySerializationHelper.Deserialize<T>(PersistentFileHelper.LoadFile(FileName));
                dataLoaded = true;
            }
            else
            {
                CopyDefaultDataToCurrentData();
            }

            OnDataLoaded();
        }
    }
}
