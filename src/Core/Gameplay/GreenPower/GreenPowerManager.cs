using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.GreenPower
{
    /// <summary>
    /// Hands out pooled instances of green power prototypes, registering the prototype with the pool
    /// under its instance id, so each prototype has its own instances.
    /// </summary>
    public class GreenPowerManager : MonoBehaviour, IGreenPowerManager
    {
        private IGreenPowerPool pool;

        /// <summary>
        /// Needs the gameplay entry singleton with its services set up before this Awake runs.
        /// </summary>
        private void Awake()
        {
            pool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.GreenPower.Pool;
        }

        public IGreenPowerObject TakeGreenPowerObject(IGreenPowerObject prototypeGreenPowerObject)
        {
            int prototypeId = ((Object)prototypeGreenPowerObject).GetInstanceID();
            prototypeGreenPowerObject.PrototypeId = prototypeId;
            pool.PushPrototype(prototypeGreenPowerObject);

            return pool.TakeInstance(prototypeId, true);
        }
    }
}
