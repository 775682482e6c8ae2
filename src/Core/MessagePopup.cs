/*
 * Fills the title, message and button Text fields, shows or hides the Cancel button, stores a
 * result callback and activates its GameObject, then reports which button was pressed. The two
 * shorter ShowMessage overloads pass a null cancel text to the full one, so Cancel stays hidden;
 * the second turns a parameterless OK action into the bool callback. PressOk and PressCancel both
 * go through Press, which takes and clears the stored callback, so it runs at most once per
 * ShowMessage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Core
{
    /// <summary>
    /// A popup with a title, a message and an OK button, and optionally a Cancel button. The
    /// callback learns which button was pressed, once.
    /// </summary>
    public class MessagePopup : MonoBehaviour
    {
        [SerializeField]
        private Text textTitle;

        [SerializeField]
        private Text textMessage;

        [SerializeField]
        private Text textOk;

        [SerializeField]
        private Text textCancel;

        [SerializeField]
        private GameObject cancelButton;

        private Action<bool> resultCallback;
        private bool hideOnPressed;

        public void ShowMessage(string title, string message, string okText, bool hideOnPressed)
        {
            ShowMessage(title, message, okText, null, hideOnPressed, null);
        }

        public void ShowMessage(string title, string message, string okText, bool hideOnPressed, Action okCallback)
        {
            ShowMessage(title, message, okText, null, hideOnPressed, ok =>
            {
                if (okCallback != null)
                {
                    okCallback();
                }
            });
        }

        /// <summary>
        /// A null cancelText hides the Cancel button.
        /// </summary>
        public void ShowMessage(string title, string message, string okText, string cancelText, bool hideOnPressed, Action<bool> resultCallback)
        {
            textTitle.text = title;
            textMessage.text = message;
            textOk.text = okText;
            textCancel.text = cancelText;
            cancelButton.SetActive(cancelText != null);

            this.resultCallback = resultCallback;
            this.hideOnPressed = hideOnPressed;
            gameObject.SetActive(true);
        }

        public void PressOk()
        {
            Press(true);
        }

        public void PressCancel()
        {
            Press(false);
        }

        private void Press(bool ok)
        {
            // Clearing first lets the callback call ShowMessage again without its new callback
            // being wiped afterwards.
            var callback = resultCallback;
            resultCallback = null;

            // Hiding before the callback lets a callback that reopens the popup leave it visible.
            if (hideOnPressed)
            {
                gameObject.SetActive(false);
            }

            if (callback != null)
            {
                callback(ok);
            }
        }
    }
}
