/*
 * Gathers the gameplay controllers assigned in the inspector and exposes each one through its
 * interface, so callers see only the interfaces. The getters return the serialized references as
 * they are, with no lookup or check, so a field left empty in the inspector is not caught here.
 */
using GALDETRO.Core.Gameplay.Controller.ActionCamera;
using GALDETRO.Core.Gameplay.Controller.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller
{
    /// <summary>
    /// Holds the gameplay controllers, set in the inspector.
    /// </summary>
    public class GameplayController : MonoBehaviour, IGameplayController
    {
        [SerializeField]
        private GameplayWorkflow gameplayWorkflow;

        [SerializeField]
        private UpdateWorkflow updateWorkflow;

        [SerializeField]
        private PlayerController player;

        [SerializeField]
        private RoadlineController roadline;

        [SerializeField]
        private MountController mount;

        [SerializeField]
        private ActionCameraController actionCameraController;

        [SerializeField]
        private RoadSegmentPaverController roadSegmentPaverController;

        public IGameplayWorkflow GameplayWorkflow
        {
            get { return gameplayWorkflow; }
        }

        public IUpdateWorkflow UpdateWorkflow
        {
            get { return updateWorkflow; }
        }

        public IPlayerController Player
        {
            get { return player; }
        }

        /// <summary>
        /// Unlike the other getters, this one does not return the roadline field itself; it hands
        /// out that field's EncapsulatedClass member instead.
        /// </summary>
        public IRoadlineController Roadline
        {
            get { return roadline.EncapsulatedClass; }
        }

        public IMountController Mount
        {
            get { return mount; }
        }

        public IActionCameraController ActionCameraController
        {
            get { return actionCameraController; }
        }

        public IRoadSegmentPaverController RoadSegmentPaverController
        {
            get { return roadSegmentPaverController; }
        }
    }
}
