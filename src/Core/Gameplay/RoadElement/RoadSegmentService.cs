/*
 * Gives gameplay code the segment pool and spawner. The pool comes through its encapsulator's
 * EncapsulatedClass, and the spawner component is returned directly as IRoadSegmentSpawner.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadSegmentService : MonoBehaviour, IRoadSegmentService
    {
        [SerializeField]
        private RoadSegmentPoolEncapsulator roadSegmentPoolEncapsulator;
        [SerializeField]
        private RoadSegmentSpawner roadSegmentSpawner;

        public IRoadSegmentPool Pool
        {
            get
            {
                return roadSegmentPoolEncapsulator.EncapsulatedClass;
            }
        }

        public IRoadSegmentSpawner Spawner
        {
            get
            {
                return roadSegmentSpawner;
            }
        }
    }
}
