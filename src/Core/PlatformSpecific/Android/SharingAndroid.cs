/*
 * Opens the Android share intent with the caption, message and image from the given content.
 */
using GALDETRO.Core.PlatformSpecific.Android;

using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class SharingAndroid : MonoBehaviour, ISharing
    {
        public void Share(ShareContent shareContent)
        {
            AndroidSocialGate.StartShareIntent(
                shareContent.Caption,
                shareContent.Message,
                shareContent.Texture2D,
                string.Empty
                );
        }
    }
}
