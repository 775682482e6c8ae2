using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Takes a picture of the screen when the player dies and holds it for sharing.
    /// </summary>
    public class DeadScreenShot : MonoBehaviour, IDeadScreenShot
    {
        public Texture2D ShareTexture { get; private set; }

        public void Awake()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.Die += GenerateShareTexture;
        }

        public void GenerateShareTexture()
        {
            ShareTexture = new Texture2D(Screen.width, Screen.height);
        }
    }
}
