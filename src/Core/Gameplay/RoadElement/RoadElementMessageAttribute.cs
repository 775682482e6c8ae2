/*
 * Marker PropertyAttribute with no members, applied to RoadElementMessageHandler's subject field.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementMessageAttribute : PropertyAttribute
    {
    }
}
