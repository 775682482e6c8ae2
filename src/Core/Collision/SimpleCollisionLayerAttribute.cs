/*
 * Empty PropertyAttribute that marks an int field as a collision layer index.
 */
using UnityEngine;

namespace GALDETRO.Core.Collision
{
    public class SimpleCollisionLayerAttribute : PropertyAttribute
    {
    }
}
