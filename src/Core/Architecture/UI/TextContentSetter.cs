using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Core.Architecture.UI
{
    /// <summary>
    /// A content setter that writes into a UI text.
    /// </summary>
    public abstract class TextContentSetter : ContentSetter
    {
        [Header("TextContentSetter")]
        [SerializeField]
        private Text text;

        protected Text Text
        {
            get { return text; }
        }
    }
}
