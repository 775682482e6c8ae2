/*
 * Picks a random listed transform on each read and returns its world position.
 */
using IgniteTween;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class TransformRandomPositionProvider : PositionProvider
    {
        [SerializeField] private List<Transform> transforms = new List<Transform>();

        public override Vector3 Position {
            get
            {
                // Integer Random.Range excludes the maximum, so indices stay in range unless the
                // list is empty.
                int targetIndex = Random.Range(0, transforms.Count);
                return transforms[targetIndex].position;
            }
        }
    }
}
