using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Core.Architecture.UI
{
    /// <summary>
    /// A content setter that writes into a UI image.
    /// </summary>
    public abstract class ImageContentSetter : ContentSetter
    {
        [SerializeField]
        private Image image;

        protected Image Image
        {
            get { return image; }
        }
    }
}
