/*
 * Reparents a target transform to the scene root or to one of a listed set of parents chosen by
 * index, for use from inspector events.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class TransformParentSetter : MonoBehaviour
    {
        [SerializeField]
        private Transform targetTransform;
        [Header("TransformParentSetter")]
        [SerializeField]
        private List<Transform> parentsList=new List<Transform>();
        public void SetToRoot()
        {
            targetTransform.parent=null;
        }
        public void SetParent(int index)
        {
            targetTransform.SetParent(parentsList[index]);
        }
        public void SetParentWithoutChangingTransform(int index)
        {
            // Passing false keeps the local values, so the world placement follows the new parent.
            targetTransform.SetParent(parentsList[index],false);
        }
    }
}
