/*
 * Supplies a fixed position set in the inspector, returned unchanged on every read.
 */
using IgniteTween;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class ConstantPositionProvider : PositionProvider
    {
        [SerializeField] private Vector3 position;
        public override Vector3 Position => position;
    }
}
