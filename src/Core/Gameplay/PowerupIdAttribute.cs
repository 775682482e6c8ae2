/*
 * Marker PropertyAttribute with no members, for tagging serialized fields as powerup ids.
 */
using UnityEngine;



namespace GALDETRO.Core.Gameplay
{
    public class PowerupIdAttribute : PropertyAttribute
    {
    }
}
