using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// Root of the application: lives across scenes and gives access to the application services.
    /// A second entry, as from loading the menu scene again, destroys itself.
    /// </summary>
    public class ApplicationEntry : MonoBehaviour
    {
        [SerializeField]
        private ApplicationService service = new ApplicationService();

        public static ApplicationEntry Instance
        {
            get { return MonoBehaviourSingleton<ApplicationEntry>.Instance; }
        }

        public ApplicationService Service
        {
            get { return service; }
        }

        public void Awake()
        {
            if (Instance != null && Instance != this)
            {
                Destroy(gameObject);
                return;
            }

            MonoBehaviourSingleton<ApplicationEntry>.Register(this);
            DontDestroyOnLoad(gameObject);
        }

        public void OnDestroy()
        {
            MonoBehaviourSingleton<ApplicationEntry>.Unregister(this);
        }
    }
}
