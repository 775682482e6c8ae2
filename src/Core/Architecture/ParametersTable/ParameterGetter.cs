using System;
using System.Globalization;
using UnityEngine;

namespace GALDETRO.Core.Architecture.ParametersTable
{
    /// <summary>
    /// Reads one named value of a parameters table, or the default value when the table does not
    /// have it.
    /// </summary>
    [Serializable]
    public abstract class ParameterGetter<T>
    {
        [SerializeField]
        private string key;
        [SerializeField]
        private T defaultValue;

        public T GetValue(IParametersTable parametersTable)
        {
            object value;
            if (parametersTable == null || !parametersTable.TryGetValue(key, out value))
            {
                return defaultValue;
            }

            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
