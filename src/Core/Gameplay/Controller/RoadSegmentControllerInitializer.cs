/*
 * On Awake, the serialized road segment controller is instantiated and its encapsulated controller
 * becomes the pool's prototype after being initialized and deactivated. The road segment pool is
 * then filled with a configured number of clones of that prototype.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    using Architecture;
    using RoadElement;
    using UnityEngine;

    public class RoadSegmentControllerInitializer : MonoBehaviour
    {
        #region Inspector variables
        [SerializeField]
        private RoadSegmentController roadSegmentControllerEncapsulator;
        /// <summary>
        /// The inspector limits the value to between 5 and 10.
        /// </summary>
        [SerializeField, Range(5, 10)]
        private int numberInitialClones = 5;
        #endregion

        #region Monobehaviour callbacks
        void Awake()
        {
            LoadRoadSegmentControllerToPool();
        }
        #endregion

        void LoadRoadSegmentControllerToPool()
        {
            var roadSegmentPool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadSegment.Pool;

            // A scene copy is instantiated, so the referenced serialized object is not itself
            // initialized or pooled.
            IRoadSegmentController roadSegmentControllerPrototype = Instantiate<RoadSegmentController>(roadSegmentControllerEncapsulator).EncapsulatedClass;
            roadSegmentControllerPrototype.Initialize();
            roadSegmentControllerPrototype.SetActiveSelf(false);
            roadSegmentPool.PushPrototype(roadSegmentControllerPrototype);

            // Clones are made only after the prototype is initialized and deactivated.
            for (int ii = 0; ii < numberInitialClones; ii++)
            {
                roadSegmentPool.PushInstance(roadSegmentControllerPrototype.Clone());
            }
        }
    }
}
