/*
 * GetModified treats each axis on its own, so offsets and overrides can be mixed. For example, an
 * offset of (1, 2, 3) with only Y overridden turns (10, 10, 10) into (11, 2, 13).
 */
using System;
using UnityEngine;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Changes a vector by an offset: each axis is either moved by the offset or, when overridden,
    /// replaced by it.
    /// </summary>
    [Serializable]
    public class Vector3Modifier
    {
        [SerializeField]
        private Vector3 offsetVector;
        [SerializeField]
        private bool overrideX;
        [SerializeField]
        private bool overrideY;
        [SerializeField]
        private bool overrideZ;

        /// <summary>
        /// Returns a zero offset with no overrides, so GetModified gives back its input, since each
        /// axis adds 0. Each call builds a new object, so changing the result leaves later calls
        /// unaffected.
        /// </summary>
        public static Vector3Modifier Unchange
        {
            get { return new Vector3Modifier(); }
        }

        public Vector3 OffsetVector
        {
            get { return offsetVector; }
            set { offsetVector = value; }
        }

        public bool OverrideX
        {
            get { return overrideX; }
            set { overrideX = value; }
        }

        public bool OverrideY
        {
            get { return overrideY; }
            set { overrideY = value; }
        }

        public bool OverrideZ
        {
            get { return overrideZ; }
            set { overrideZ = value; }
        }

        public Vector3 GetModified(Vector3 vector)
        {
            return new Vector3(
                overrideX ? offsetVector.x : vector.x + offsetVector.x,
                overrideY ? offsetVector.y : vector.y + offsetVector.y,
                overrideZ ? offsetVector.z : vector.z + offsetVector.z);
        }
    }
}
