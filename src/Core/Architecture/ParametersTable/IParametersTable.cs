using System.Collections.Generic;

namespace GALDETRO.Core.Architecture.ParametersTable
{
    /// <summary>
    /// Named values that designers set for an object.
    /// </summary>
    public interface IParametersTable
    {
        bool TryGetValue(string key, out object value);
    }

    /// <summary>
    /// A parameters table whose keys can be listed.
    /// </summary>
    public interface IParametersTableListableKeys : IParametersTable
    {
        IEnumerable<string> Keys { get; }
    }
}
