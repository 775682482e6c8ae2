/*
 * Empty GreenPowerObject subclass that adds nothing to its base class.
 */
using GALDETRO.Core.Gameplay.GreenPower;
using UnityEngine;

namespace GALDETRO.Test
{
    public class DemoGreenPower : GreenPowerObject
    {
    }
}
