using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    /// <summary>
    /// Tells whether a horizontal span is left of, inside or right of the camera's view.
    /// </summary>
    public class HorizontalVisibility : MonoBehaviour, IHorizontalVisibility
    {
        [SerializeField]
        private Camera viewCamera;

        public HorizontalVisibilityState GetState(float leftEnd, float rightEnd)
        {
            var halfWidth = viewCamera.orthographicSize * viewCamera.aspect;
            var centerX = viewCamera.transform.position.x;

            if (rightEnd < centerX - halfWidth)
            {
                return HorizontalVisibilityState.CompleteLeft;
            }

            if (leftEnd > centerX + halfWidth)
            {
                return HorizontalVisibilityState.CompleteRight;
            }

            return HorizontalVisibilityState.Middle;
        }
    }
}
