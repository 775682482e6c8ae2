/*
 * Reports a target transform's local or world position, chosen by useLocal, after applying the
 * inspector modifier on every read.
 */
using IgniteTween;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class TransformPositionProvider : PositionProvider
    {
        [SerializeField] private Transform targetTransform;
        [SerializeField] private bool useLocal;
        [SerializeField] private Vector3Modifier modifier = new Vector3Modifier();
        
        public override Vector3 Position
        {
            get
            {
                // Local position is relative to the target's parent.
                Vector3 result = useLocal ? targetTransform.localPosition : targetTransform.position;
                return modifier.GetModified(result);
            }
        }
    }
}
