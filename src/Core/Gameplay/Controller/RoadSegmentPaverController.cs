/*
 * This drives the paver chosen by the current gameplay setting. Awake takes the main paver's
 * lifetime copy and initializes it, and Update forwards to its per-frame update. The bonus-scene
 * exit is forwarded both when called through the interface and whenever the player's movement
 * state changes away from Mount.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Model.Player;

namespace GALDETRO.Core.Gameplay.Controller
{
    public class RoadSegmentPaverController : MonoBehaviour, IRoadSegmentPaverController
    {
        private IRoadSegmentPaver currentSpawner;
        #region IRoadSegmentPaverController
        public void OnPlayerExitBonusScene()
        {
            if (currentSpawner != null)
            {
                currentSpawner.OnPlayerExitBonusScene();
            }
        }
        #endregion
        #region Monobehaviour callbacks
        public void Awake()
        {
            // With no main paver configured, currentSpawner stays null, and Update and the exit
            // forwarding do nothing.
            if (GameplaySettingService.CurrentGameplaySetting.MainRoadSegmentPaver != null)
            {
                currentSpawner = GameplaySettingService.CurrentGameplaySetting.MainRoadSegmentPaver.LifeTimeInstance;
            }

            if (currentSpawner != null)
            {
                currentSpawner.Initialize();
            }

            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location.MovementStateChanged += Location_MovementStateChanged;
        }

        public void Update()
        {
            if (currentSpawner != null)
            {
                currentSpawner.RoadSegmentPaverUpdate();
            }
        }
        #endregion

        #region Private event handlers

        private void Location_MovementStateChanged(
            PlayerMovementState oldState,
            PlayerMovementState newState)
        {
            // Any change away from Mount counts as leaving the bonus scene; the pavers shown
            // ignore it unless they are holding.
            if(oldState == PlayerMovementState.Mount)
            {
                OnPlayerExitBonusScene();
            }
        }
        #endregion
    }
}
