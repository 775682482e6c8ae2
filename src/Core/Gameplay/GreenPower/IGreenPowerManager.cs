/*
 * Returns a green power object for a given prototype green power object.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.GreenPower
{
    public interface IGreenPowerManager
    {
        IGreenPowerObject TakeGreenPowerObject(IGreenPowerObject prototypeGreenPowerObject);
    }
}
