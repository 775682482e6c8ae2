/*
 * Keeps the cape's look steady as the player's horizontal speed changes. On every view model
 * update it scales the trail renderer time and the oscillator period inversely with speed, so the
 * trail spans the same distance it did at originalPlayerSpeedX.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class CapeStablizer:MonoBehaviour{
        [SerializeField]
        private TrailRenderer trailRenderer;
        [SerializeField]
        private GeneralOscillator generalOscillator;

        [Header("Original config")]
        [SerializeField]
        private float originalPlayerSpeedX = 10.0f;
        [SerializeField]
        private float originalTrailRenderTime = 0.3f;
        [SerializeField]
        private float originalOscillatorPeriodTime = 0.3f;
        [Space]
        [SerializeField]
        private Vector2 originalOscillatorPeriodTimeClamp = new Vector2(0.1f,0.4f);

        private float trailRenderTimeFactor;
        private float oscillatorPeriodTimeFactor;

        private IPlayerLocation playerLocation;

        public void Awake()
        {
			playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
            // These are time × speed products: 0.3 × 10 = 3, so at speed 20 the trail time is 3 /
            // 20 = 0.15.
            trailRenderTimeFactor = originalTrailRenderTime * originalPlayerSpeedX;
            oscillatorPeriodTimeFactor = originalOscillatorPeriodTime * originalPlayerSpeedX;

			MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.UpdateWorkflow.OnUpdateViewModel += UpdateWorkflow_OnUpdateViewModel;
		}

		private void UpdateWorkflow_OnUpdateViewModel()
        {
			var currentSpeedX = playerLocation.UseOverrideVelocity ?
                playerLocation.OverrideVelocity.x
				:
				playerLocation.Velocity.x + playerLocation.BoostVelocityContainer.BoostedValue.x;
            // Zero or negative speed would divide by zero or give negative times, so the last
            // values are kept.
            if (currentSpeedX <= 0)
                return;
            trailRenderer.time = trailRenderTimeFactor / currentSpeedX;
            // Clamped to the x..y range of originalOscillatorPeriodTimeClamp: at speed 5, 3 / 5 =
            // 0.6 becomes 0.4.
            generalOscillator.PeriodDuration = Mathf.Clamp(oscillatorPeriodTimeFactor / currentSpeedX, originalOscillatorPeriodTimeClamp.x, originalOscillatorPeriodTimeClamp.y);
		}
    }
}
