/*
 * Empty marker component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace GALDETRO.DevTool.SceneViewUtility
{
    public class PositionMark : MonoBehaviour
    {
    }
}
