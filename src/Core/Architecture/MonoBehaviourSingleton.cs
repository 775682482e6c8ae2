namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Holds the one live instance of T, which may be an interface. The instance registers itself
    /// when it wakes and unregisters when it is destroyed.
    /// </summary>
    public static class MonoBehaviourSingleton<T> where T : class
    {
        public static T Instance { get; private set; }

        public static void Register(T instance)
        {
            Instance = instance;
        }

        public static void Unregister(T instance)
        {
            if (Instance == instance)
            {
                Instance = null;
            }
        }
    }
}
