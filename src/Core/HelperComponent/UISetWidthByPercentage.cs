using UnityEngine;

namespace GALDETRO.Core.HelperComponent
{
    /// <summary>
    /// Sets the width of its UI rectangle to a part of a full width, as a bar does.
    /// </summary>
    public class UISetWidthByPercentage : MonoBehaviour
    {
        [SerializeField]
        private float fullWidth = 100;

        /// <summary>
        /// 0 is no width and 1 the full width.
        /// </summary>
        public float CurrentPercentage
        {
            set
            {
                var rectTransform = (RectTransform)transform;
                rectTransform.sizeDelta = new Vector2(fullWidth * value, rectTransform.sizeDelta.y);
            }
        }
    }
}
