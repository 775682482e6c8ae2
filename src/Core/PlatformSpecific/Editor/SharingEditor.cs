/*
 * Shows a demo popup in place of a real share sheet during editor runs.
 */
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Editor
{
    public class SharingEditor : MonoBehaviour, ISharing
    {
        public void Share(ShareContent shareContent)
        {
            ApplicationEntry.Instance.Service.MessagePopup.ShowMessage(
                    "SharingEditor",
                    "Demo sharing",
                    "OK",
                    true
                    );
        }
    }
}
