/*
 * Gives BoostContainer vector addition as the way to combine Vector3 boosts.
 */
using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    public class Vector3BoostContainer : BoostContainer<Vector3>
    {
        protected override Vector3 Add(Vector3 value1, Vector3 value2)
        {
            return value1 + value2;
        }
    }
}
