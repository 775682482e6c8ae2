using UnityEngine;

namespace GALDETRO.Core.Gameplay.GreenPower
{
    /// <summary>
    /// Holds the green power pool, created with this object, and the manager set in the inspector.
    /// </summary>
    public class GreenPowerService : MonoBehaviour, IGreenPowerService
    {
        [SerializeField]
        private GreenPowerManager greenPowerManager;

        private IGreenPowerPool pool = new GreenPowerPool();

        public IGreenPowerPool Pool
        {
            get { return pool; }
        }

        public IGreenPowerManager GreenPowerManager
        {
            get { return greenPowerManager; }
        }
    }
}
