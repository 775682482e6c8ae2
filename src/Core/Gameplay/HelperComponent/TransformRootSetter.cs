/*
 * Detaches a target transform to the scene root, by default in Awake. When the component is added
 * or reset in the editor, the target defaults to the component's own transform.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class TransformRootSetter : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTransform;
        [SerializeField]
        private bool setAtAwake=true;
        public void Awake()
        {
            if(setAtAwake)
            {
                Set();
            }
        }
        public void Set()
        {
            targetTransform.parent=null;
        }
        public void OnValidate()
        {
        }
        public void Reset()
        {
            targetTransform=transform;
        }
    }
}
