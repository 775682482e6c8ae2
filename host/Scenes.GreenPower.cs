// The green power and explosion services of the gameplay scene, with their managers, and the
// demo loader that takes a green power object.
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Explosion;
using GALDETRO.Core.Gameplay.GreenPower;
using GALDETRO.Test;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        private static void GreenPower(GameObject root, GameplayService service)
        {
            var greenPower = Child(root.transform.Find("Service").gameObject, "GreenPower", true);
            Set(service, "greenPower", greenPower.AddComponent<GreenPowerService>());
            Set(service, "greenPower.greenPowerManager", greenPower.AddComponent<GreenPowerManager>());
            Set(greenPower.AddComponent<DemoGrenPowerObjectLoader>(), "gpo", Resources.Load<GameObject>(Assets.DemoGreenPowerPrefab).GetComponent<DemoGreenPower>());

            var explosion = Child(root.transform.Find("Service").gameObject, "Explosion", true);
            Set(service, "explosion", explosion.AddComponent<ExplosionService>());
            Set(service, "explosion.poolingExploderManager", explosion.AddComponent<PoolingExploderManager>());
        }
    }
}
