/*
 * Carries what to share: a caption, message, url, image and share target. It is a serializable
 * object whose fields can be filled in the inspector or through plain properties. Platform sharing
 * components read from it; the Android one passes the caption, message and texture to the share
 * intent.
 */
using System;

using GALDETRO.Core.Architecture.WritableData;

using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific
{
    [Serializable]
    public class ShareContent
    {
        [SerializeField]
        private string caption;

        [SerializeField]
        private string message;

        [SerializeField]
        private string url;

        [SerializeField]
        private Texture2D texture;

        [SerializeField]
        private ShareTarget shareTarget;

        #region Public properties

        public string Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }

        public string Url
        {
            get
            {
                return url;
            }

            set
            {
                url = value;
            }
        }

        /// <summary>
        /// This property is named after its type but wraps the texture field.
        /// </summary>
        public Texture2D Texture2D
        {
            get
            {
                return texture;
            }

            set
            {
                texture = value;
            }
        }

        public ShareTarget ShareTarget
        {
            get
            {
                return shareTarget;
            }

            set
            {
                shareTarget = value;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                caption = value;
            }
        }

        #endregion Public properties
    }
}
