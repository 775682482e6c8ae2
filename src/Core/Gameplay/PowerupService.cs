/*
 * Serves powerup durations by id from a table that is built when the gameplay workflow raises
 * LateInitialize, to which Awake subscribes.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public class PowerupService : MonoBehaviour, IPowerupService
    {

        [SerializeField]
        [ReadOnly]
        private float[] powerupDurations;
        private bool isPowerupDurationsBuilt = false;


        public PowerupService()
        {
        }



        public void Awake()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.LateInitialize += Workflow_LateInitialize;
        }

        public float GetDuration(int powerupId)
        {
            // The id indexes the table directly, so ids outside 0 to PowerupsCount - 1 throw;
            // before LateInitialize the array holds only its serialized contents.
            return powerupDurations[powerupId];
        }


        private void Workflow_LateInitialize()
        {
            BuildPowerupDurations();
        }

        private void BuildPowerupDurations()
        {
            powerupDurations = new PowerupDurationBuilder().GetDurations();

            isPowerupDurationsBuilt = true;
        }
    }
}
