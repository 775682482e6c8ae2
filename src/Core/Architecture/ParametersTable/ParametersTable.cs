using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace GALDETRO.Core.Architecture.ParametersTable
{
    /// <summary>
    /// The named values that a designer sets for an object in the inspector.
    /// </summary>
    public class ParametersTable : MonoBehaviour, IParametersTableListableKeys
    {
        [Serializable]
        public class Parameter
        {
            public string key;
            public string value;
        }

        [SerializeField]
        private List<Parameter> parameters = new List<Parameter>();

        public IEnumerable<string> Keys
        {
            get { return parameters.Select(parameter => parameter.key); }
        }

        public bool TryGetValue(string key, out object value)
        {
            var parameter = parameters.Find(p => p.key == key);
            value = parameter == null ? null : parameter.value;
            return parameter != null;
        }

        /// <summary>
        /// Replaces the parameters with the keys and values of another table.
        /// </summary>
        public void SetValues(IParametersTableListableKeys source)
        {
            parameters.Clear();
            foreach (var key in source.Keys)
            {
                object value;
                source.TryGetValue(key, out value);
                parameters.Add(new Parameter { key = key, value = Convert.ToString(value, CultureInfo.InvariantCulture) });
            }
        }
    }
}
