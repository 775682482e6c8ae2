/*
 * Exposes the run's model parts, each as its interface. ActionCamera, ActionTime, Mount and
 * Background are created by their field initialisers and serialized inline, so they exist even
 * when nothing is set in the inspector. Player, Roadline, MainInput, HorizontalVisibility,
 * BuffCollection and Weapon have no initialiser and depend entirely on what serialization assigns.
 * Every property returns its field unchanged except Roadline.
 */
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using GALDETRO.Core.Gameplay.Model.ActionTime;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    /// <summary>
    /// Holds the gameplay model parts, set in the inspector.
    /// </summary>
    public class GameplayModel : MonoBehaviour, IGameplayModel
    {
        /// <summary>
        /// Created here and not shared with any other object, so every GameplayModel instance
        /// carries its own camera state and effect lists.
        /// </summary>
        [SerializeField]
        private ActionCameraModel actionCamera = new ActionCameraModel();

        [SerializeField]
        private ActionTimeModel actionTime = new ActionTimeModel();

        [SerializeField]
        private PlayerModel player;

        [SerializeField]
        private RoadlineModel roadline;

        [SerializeField]
        private MountModel mount = new MountModel();

        [SerializeField]
        private MainInputModel mainInput;

        [SerializeField]
        private HorizontalVisibility horizontalVisibility;

        [SerializeField]
        private BuffCollection buffCollection;

        [SerializeField]
        private BackgroundModel background = new BackgroundModel();

        [SerializeField]
        private WeaponModel weapon;

        public IActionCameraModel ActionCamera
        {
            get { return actionCamera; }
        }

        public IActionTimeModel ActionTime
        {
            get { return actionTime; }
        }

        public IPlayerModel Player
        {
            get { return player; }
        }

        /// <summary>
        /// Goes through EncapsulatedClass instead of returning the field, so an unassigned roadline
        /// throws here rather than returning null.
        /// </summary>
        public IRoadlineModel Roadline
        {
            get { return roadline.EncapsulatedClass; }
        }

        public IMountModel Mount
        {
            get { return mount; }
        }

        public IMainInputModel MainInput
        {
            get { return mainInput; }
        }

        public IHorizontalVisibility HorizontalVisibility
        {
            get { return horizontalVisibility; }
        }

        public IBuffCollection BuffCollection
        {
            get { return buffCollection; }
        }

        public IBackgroundModel Background
        {
            get { return background; }
        }

        public IWeaponModel Weapon
        {
            get { return weapon; }
        }
    }
}
