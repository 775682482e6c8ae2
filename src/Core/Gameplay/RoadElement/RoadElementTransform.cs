/*
 * Serializable value type holding a road element's 2D placement: x and y position, x and y scale,
 * and a rotation, each with a plain property.
 */
using GALDETRO.Core.Architecture;
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    [Serializable]
    public struct RoadElementTransform
    {
        private float positionX;
        private float positionY;
        private float scaleX;
        private float scaleY;
        private float rotation;

        public float PositionX { get { return positionX; } set { positionX = value; } }
        public float PositionY { get { return positionY; } set { positionY = value; } }

        public float ScaleX { get { return scaleX; } set { scaleX = value; } }
        public float ScaleY { get { return scaleY; } set { scaleY = value; } }

        public float Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
            }
        }

        public Vector3 Position
        {
            get
            {
                // z is always 0. As this is a struct, each copy read from RoadElementDataCommon is
                // independent of the stored value.
                return new Vector3(PositionX, PositionY);
            }
        }
    }
}
