/*
 * A serializable pair of a BuffProperty and a float amount, editable in the Unity inspector
 * through its private serialized fields. BuffCollection adds or subtracts the amount under that
 * property.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    [Serializable]
    public struct Buff{
        [SerializeField]
        private BuffProperty property;
        [SerializeField]
        private float value;

        public Buff(BuffProperty property, float value)
        {
            this.property = property;
            this.value = value;
        }

        public BuffProperty Property
        {
            get { return property; }
            set { property = value; }
        }

        public float Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
