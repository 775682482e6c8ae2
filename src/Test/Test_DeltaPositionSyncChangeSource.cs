/*
 * Context-menu test that switches a DeltaPositionSync to a new source anchor and source object
 * over a serialized transition duration.
 */
using GALDETRO.Core.HelperComponent;
using UnityEngine;

namespace GALDETRO.Test
{
    public class Test_DeltaPositionSyncChangeSource : MonoBehaviour
    {
        [SerializeField]
        private DeltaPositionSync deltaPositionSync;
        [Header("Source")]
        [SerializeField]
        private Transform sourceAnchor;
        [SerializeField]
        private Transform sourceObject;
        /// <summary>
        /// The duration is 0 unless it is set in the inspector.
        /// </summary>
        [Space]
        [SerializeField]
        private float transitionDuration;

        [ContextMenu("Change")]
        public void Change()
        {
            deltaPositionSync.ChangeSources(sourceAnchor, sourceObject, transitionDuration);
        }
    }

}
