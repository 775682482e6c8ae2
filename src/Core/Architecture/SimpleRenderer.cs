using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// A renderer component: Initialize runs OnInitialize once, and SelfVisible shows or hides its
    /// object.
    /// </summary>
    public abstract class SimpleRenderer : MonoBehaviour, ISimpleRenderer
    {
        public bool IsInitialized { get; private set; }

        public bool SelfVisible
        {
            get { return gameObject.activeSelf; }
            set { gameObject.SetActive(value); }
        }

        public void Initialize()
        {
            if (!IsInitialized)
            {
                IsInitialized = true;
                OnInitialize();
            }
        }

        protected virtual void OnInitialize()
        {
        }
    }
}
