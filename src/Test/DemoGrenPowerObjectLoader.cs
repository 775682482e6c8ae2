/*
 * Context-menu test that hands a serialized green power object to the gameplay green power
 * manager, reached through the gameplay entry singleton.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.GreenPower;
using UnityEngine;

namespace GALDETRO.Test
{ 
    public class DemoGrenPowerObjectLoader : MonoBehaviour
    {
        [SerializeField]
        private GreenPowerObject gpo;

        [ContextMenu("Take")]
        private void Load()
        {
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GreenPower.GreenPowerManager.TakeGreenPowerObject(gpo);
        }
    }
}
