using UnityEngine;

namespace GALDETRO.Core.Architecture.UI
{
    /// <summary>
    /// A UI part that sets its content from current data each time it is enabled, and when
    /// refreshed. OnInitialize runs once, before the first content is set.
    /// </summary>
    public abstract class ContentSetter : MonoBehaviour, IUIRefresher
    {
        private bool initialized;

        public void OnEnable()
        {
            Refresh();
        }

        public void Refresh()
        {
            if (!initialized)
            {
                initialized = true;
                OnInitialize();
            }

            SetContent();
        }

        protected virtual void OnInitialize()
        {
        }

        protected abstract void SetContent();
    }
}
