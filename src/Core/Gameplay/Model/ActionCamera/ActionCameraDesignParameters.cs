/*
 * Holds the designer's camera widths, 16 normal with bounds 10 and 24 by default, serialized for
 * the inspector and exposed read-only. Nothing here enforces WidthMin ≤ WidthNormal ≤ WidthMax.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    /// <summary>
    /// The camera widths the designer sets.
    /// </summary>
    [Serializable]
    public class ActionCameraDesignParameters : IActionCameraDesignParameters
    {
        [SerializeField]
        private float widthNormal = 16;
        [SerializeField]
        private float widthMax = 24;
        [SerializeField]
        private float widthMin = 10;

        public float WidthNormal
        {
            get { return widthNormal; }
        }

        public float WidthMax
        {
            get { return widthMax; }
        }

        public float WidthMin
        {
            get { return widthMin; }
        }
    }
}
