using UnityEngine;

namespace GALDETRO.Test
{
    /// <summary>
    /// Empty MonoBehaviour with no fields or behaviour.
    /// </summary>
    public class Test_GetWorldPosition : MonoBehaviour
    {
    }
}
