using GALDETRO.Core.Architecture.Pool;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// Saves its object's local placement and active state, and puts them back when a reused
    /// road element is reset.
    /// </summary>
    public class ResetableTransform : MonoBehaviour, IResetableObject
    {
        private Vector3 localPosition;
        private Quaternion localRotation;
        private Vector3 localScale;
        private bool activeSelf;

        public void SaveCurrentState()
        {
            localPosition = transform.localPosition;
            localRotation = transform.localRotation;
            localScale = transform.localScale;
            activeSelf = gameObject.activeSelf;
        }

        public void ResetToLastSavedState()
        {
            transform.localPosition = localPosition;
            transform.localRotation = localRotation;
            transform.localScale = localScale;
            gameObject.SetActive(activeSelf);
        }
    }
}
