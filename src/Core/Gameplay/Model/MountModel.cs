using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    /// <summary>
    /// The mount's step and the point where the player rides it. It starts asleep.
    /// </summary>
    [Serializable]
    public class MountModel : IMountModel
    {
        public Vector3 MountPoint { get; set; }

        public MountState State { get; set; }
    }
}
