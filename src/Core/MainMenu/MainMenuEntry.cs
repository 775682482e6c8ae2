using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    /// <summary>
    /// Root of the main menu scene and access point of its character box. It registers itself
    /// when it wakes.
    /// </summary>
    public class MainMenuEntry : MonoBehaviour, IMainMenuEntry
    {
        [SerializeField]
        private CharacterBox characterBox;

        public ICharacterBox CharacterBox
        {
            get { return characterBox; }
        }

        public void Awake()
        {
            MonoBehaviourSingleton<IMainMenuEntry>.Register(this);
        }

        public void OnDestroy()
        {
            MonoBehaviourSingleton<IMainMenuEntry>.Unregister(this);
        }
    }
}
