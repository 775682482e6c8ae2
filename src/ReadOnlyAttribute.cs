using UnityEngine;

namespace GALDETRO
{
    /// <summary>
    /// Shows a serialized field in the inspector without letting it be edited.
    /// </summary>
    public class ReadOnlyAttribute : PropertyAttribute
    {
    }
}
