/*
 * Context-menu test that logs whether the first road element tag contains the second.
 */
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestElementTags : MonoBehaviour
    {
        [SerializeField]
        private RoadElementTag rt1;
        [SerializeField]
        private RoadElementTag rt2;

        [ContextMenu("Compare")]
        private void Compare()
        {
            GALDETROLog.Log(rt1.Contains(rt2));
        }
    }

}
