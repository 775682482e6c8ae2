using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Root of the gameplay scene. Loaded is raised when the scene has started, Unloaded when it
    /// goes.
    /// </summary>
    public class GameplayEntry : MonoBehaviour
    {
        public static event Action Loaded;
        public static event Action Unloaded;

        public void Start()
        {
            if (Loaded != null)
            {
                Loaded();
            }
        }

        public void OnDestroy()
        {
            if (Unloaded != null)
            {
                Unloaded();
            }
        }
    }
}
