using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// The one asset of type T, loaded on first use from the application data's Resources folder
    /// under the name of its type; without the asset, a new one with the default values is used.
    /// </summary>
    public abstract class ScriptableObjectSingleton<T> : ScriptableObject where T : ScriptableObjectSingleton<T>
    {
        private static T instance = null;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<T>(ApplicationConstances.ApplicationDataResourcePath + "/" + typeof(T).Name);

                    if (instance == null)
                    {
                        instance = CreateInstance<T>();
                    }
                }

                return instance;
            }
        }
    }
}
