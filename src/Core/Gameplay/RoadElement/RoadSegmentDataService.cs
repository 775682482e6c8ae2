using UnityEngine;
using GALDETRO.Core.Architecture;
using System;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    /// <summary>
    /// Obsolete, using <see cref="RoadSegmentDataManager"/> instead
    /// </summary>
    [Obsolete("Use GALDETRO.Core.Gameplay.RoadElement.RoadSegmentDataManager instead")]
    public class RoadSegmentDataService : MonoBehaviour, IRoadSegmentDataService
    {
        
    }
}
