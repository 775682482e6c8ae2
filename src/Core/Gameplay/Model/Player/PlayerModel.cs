/*
 * Component that owns the player's appearance, location and health and drives them from the
 * gameplay workflows. On Awake it reads the equipped character and subscribes to the entry
 * controller, so the player data manager and the gameplay entry singleton must be ready by then.
 * The model-update step advances the location and counts down damage resistance, the apply-view
 * step moves the object to the foot point, and resurrection revives the player with a period of
 * resistance.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    /// <summary>
    /// The player of the run: the equipped character, where it is and how it moves, its health
    /// and appearance. Its object follows the foot point.
    /// </summary>
    public class PlayerModel : MonoBehaviour, IPlayerModel
    {
        [SerializeField]
        private PlayerAppearance appearance = new PlayerAppearance();

        [SerializeField]
        private PlayerLocation location = new PlayerLocation();

        [SerializeField]
        private PlayerHealth health = new PlayerHealth();

        public int CharacterId { get; set; }

        public bool DoubleCoinCollectorSize { get; set; }

        public IPlayerAppearance Appearance
        {
            get { return appearance; }
        }

        public IPlayerLocation Location
        {
            get { return location; }
        }

        public IPlayerHealth Health
        {
            get { return health; }
        }

        public void Awake()
        {
            // Read once on Awake, so it is the character equipped when this object wakes.
            CharacterId = PlayerDataManager.Instance.CharacterProgress.Data.CurrentObject.ObjectId;

            var controller = MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller;
            controller.UpdateWorkflow.OnUpdatePlayerModel += UpdateWorkflow_OnUpdatePlayerModel;
            controller.UpdateWorkflow.OnApplyView += UpdateWorkflow_OnApplyView;
            controller.GameplayWorkflow.Resurrect += GameplayWorkflow_Resurrect;
        }

        private void UpdateWorkflow_OnUpdatePlayerModel()
        {
            // Time.deltaTime follows Time.timeScale, so a slowed time scale also slows movement
            // and the resistance countdown.
            location.Advance(Time.deltaTime);
            health.CountDownDamageResistanceTime(Time.deltaTime);
        }

        private void UpdateWorkflow_OnApplyView()
        {
            // Kept in the apply-view step, apart from the model update, so the object shows the
            // location after the model has moved.
            transform.position = location.FootPoint;
        }

        private void GameplayWorkflow_Resurrect()
        {
            // Revival sets Alive back first, then grants the post-revive resistance time.
            health.Alive = true;
            health.AddDamageResistanceTime(health.DamageResistanceTimeAfterRevive);
        }
    }
}
