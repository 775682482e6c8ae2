using UnityEngine;

namespace GALDETRO.Core.Gameplay.View
{
    /// <summary>
    /// Holds the gameplay view parts, set in the inspector.
    /// </summary>
    public class GameplayView : MonoBehaviour, IGameplayView
    {
        [SerializeField]
        private RoadlineView roadline;

        public IRoadlineView Roadline
        {
            get { return roadline; }
        }
    }
}
