/*
 * Takes a snapshot of another table's keys and values when constructed, storing the same value
 * objects and skipping keys the source cannot return. Later changes to the source do not show
 * here; Keys and TryGetValue work on the copied dictionary.
 */
using System;
using System.Collections.Generic;

namespace GALDETRO.Core.Architecture.ParametersTable
{
    /// <summary>
    /// A copy of a parameters table that can be saved with the road segment data.
    /// </summary>
    [Serializable]
    public class SerializableParametersTable : IParametersTableListableKeys
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();

        public SerializableParametersTable(IParametersTableListableKeys source)
        {
            foreach (var key in source.Keys)
            {
                object value;
                if (source.TryGetValue(key, out value))
                {
                    // A key that appears twice in the source keeps its last value.
                    values[key] = value;
                }
            }
        }

        public IEnumerable<string> Keys
        {
            get { return values.Keys; }
        }

        public bool TryGetValue(string key, out object value)
        {
            return values.TryGetValue(key, out value);
        }
    }
}
