/*
 * Empty marker component; a GameObject can hold at most one.
 */
using UnityEngine;

namespace GALDETRO.DevTool.SceneViewUtility
{
    [DisallowMultipleComponent]
    public class LocalTransformPinner : MonoBehaviour
    {
    }
}
