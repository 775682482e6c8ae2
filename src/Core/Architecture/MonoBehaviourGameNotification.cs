using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// An in-game notification object that shows a message with an icon.
    /// </summary>
    public class MonoBehaviourGameNotification : MonoBehaviour
    {
        [SerializeField]
        private Text textMessage;

        [SerializeField]
        private Image imageIcon;

        public void Show(string message, Sprite icon)
        {
            textMessage.text = message;
            imageIcon.sprite = icon;
            gameObject.SetActive(true);
        }
    }
}
