/*
 * Drives one pooled road segment. SetData stores the segment's data and world position and rewinds
 * a cursor over its X-sorted elements. Each Update then advances that cursor: it spawns elements
 * whose world X the horizontal visibility reports as Middle, skips those reported CompleteLeft and
 * stops at the first CompleteRight. Spawned elements are kept so PushAllSpawnedElementsToPool can
 * return them later. Once every element is handled and AutoDestroy is set, the segment hides
 * itself and pushes itself back into its pool. SetData must run before the object is active, since
 * Update reads the list it sets.
 */
using System.Collections.Generic;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.Pool;
using UnityEngine;
using GALDETRO.Core.Gameplay.Model;


namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadSegmentController : ClassEncapsulator<IRoadSegmentController>, IRoadSegmentController
    {
        #region Editor properties
        /// <summary>
        /// This model is shared with every element this segment spawns; SetData writes the data and
        /// position into it.
        /// </summary>
        [SerializeField]
        private RoadSegmentModel roadSegmentModel;
        /// <summary>
        /// When false, the segment stays active after its last element is handled.
        /// </summary>
        [SerializeField]
        private bool autoDestroy = true;
        #endregion
        public bool AutoDestroy { get { return autoDestroy; } set { autoDestroy = value; } }

        #region IRoadSegment
        /// <summary>
        /// inPool and pool are written through the pool-member properties; this class itself only
        /// reads pool, in Destroy.
        /// </summary>
        bool inPool;
        IPool<IRoadSegmentController> pool;
        IPool<IRoadSegmentController> IPoolMember<IRoadSegmentController>.Pool
        {
            get
            {
                return pool;
            }

            set
            {
                pool = value;
            }
        }

        bool IPoolMemberBase<IRoadSegmentController>.InPool
        {
            get
            {
                return inPool;
            }

            set
            {
                inPool = value;
            }
        }

        IRoadSegmentModel IRoadSegmentController.RoadSegmentModel
        {
            get
            {
                return roadSegmentModel;
            }
        }
        #endregion

        #region Controller mothods
        private Vector2 roadSegmentPosition;
        private List<RoadElementDataCommon> sortedRoadElements;
        private List<IRoadElementModel> spawnedElements;
        /// <summary>
        /// Index of the next element in sortedRoadElements not yet spawned or skipped; it only
        /// moves forward until SetData resets it to 0.
        /// </summary>
        private int currentUnspawnedElement;
        /// <summary>
        /// Mirrors the last SetActiveSelf value; because it is not serialized, a fresh clone starts
        /// with false, which Awake uses to hide the clone.
        /// </summary>
        private bool active;
        private IHorizontalVisibility horizontalVisibility;
        private IRoadElementSpawner roadElementSpawner;
        #endregion

        #region IRoadSegmentController
        void IRoadSegmentController.SetData(IRoadSegmentData roadSegmentData, Vector2 position)
        {
            ((IRoadSegmentModel)roadSegmentModel).RoadSegmentData = roadSegmentData;
            ((IRoadSegmentModel)roadSegmentModel).Position = position;

            // The list is kept by reference and must be in ascending X order for SpawnElements to
            // stop correctly at the first element to the right.
            sortedRoadElements = roadSegmentData.SortedRoadElements;
            // The list is replaced, so elements from an earlier run can be reached through
            // PushAllSpawnedElementsToPool only until this call.
            spawnedElements = new List<IRoadElementModel>();
            roadSegmentPosition = position;
            currentUnspawnedElement = 0;
        }

        void IRoadSegmentController.PushAllSpawnedElementsToPool()
        {
            for (int i = 0; i < spawnedElements.Count; ++i)
            {
                var roadElementModel = spawnedElements[i];
                // Skipping elements already in the pool stops any element from being pushed twice;
                // the list is not cleared, so a repeat call skips them again.
                if (!roadElementModel.InPool) // can be already pushed by something else
                {
                    roadElementModel.GoBackToPool();
                }
            }
        }
        #endregion

        #region ICloneable methods
        IRoadSegmentController ICloneable<IRoadSegmentController>.Clone()
        {
            // Instantiate copies only serialized fields, so the clone has no data, pool link or
            // spawned list until they are set.
            return Instantiate(this);
        }
        #endregion

        #region IActivatable methods
        bool IActivatable.IsDestroyed
        {
            get
            {
                // Unity's overloaded == reports a destroyed object as null, so this turns true
                // once the component is gone.
                return this == null;
            }
        }

        bool IActivatable.ActiveSelf
        {
            get
            {
                return active;
            }
        }

        bool IActivatable.ActiveInHierarchy
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        void IActivatable.Initialize()
        {
        }

        void IActivatable.SetActiveSelf(bool activeSelf)
        {
            // The flag is stored before the GameObject is toggled, so Awake, if it first runs on
            // this activation, sees true and leaves the object on.
            active = activeSelf;
            gameObject.SetActive(active);
        }

        /// <summary>
        /// Hides the segment and returns it to its pool; its spawned elements are left as they are.
        /// </summary>
        void IActivatable.Destroy()
        {
            ((IActivatable)this).SetActiveSelf(false);
            ((IPoolMember<IRoadSegmentController>)this).Pool.PushInstance(this);
        }

        void IActivatable.DestroyImmediately()
        {
            throw new System.NotImplementedException();
        }
        #endregion

        #region MonoBehaviour Callbacks
        private void Awake()
        {
            // A clone starts with active false, so it is hidden at once until SetActiveSelf(true).
            // The singleton lookups then cache the visibility model and the element spawner.
            if (!active)
            {
                gameObject.SetActive(false);
            }
            horizontalVisibility = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.HorizontalVisibility;
            roadElementSpawner = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.RoadElementSpawner;
        }

        private void Update()
        {
            // SpawnElements runs first, so the end check sees this frame's progress; with an empty
            // element list the segment is destroyed on its first Update when AutoDestroy is on.
            SpawnElements();

            if (autoDestroy && currentUnspawnedElement >= sortedRoadElements.Count)
            {
                ((IActivatable)this).Destroy();
            }
        }
        #endregion

        protected override IRoadSegmentController GetEncapsulatedClass()
        {
            return this;
        }

        private void SpawnElements()
        {
            bool escapeWhileLoop = false;
            // The loop ends when every element is handled or one lies to the right; since elements
            // are sorted by X, everything after that one is to the right too. Example: a segment
            // at x 100 with elements at 2, 8 and 15 gives world X 102, 108 and 115. If 102 is left
            // of view, 108 in view and 115 right of it, the first is skipped, the second spawned,
            // and the loop stops at index 2 to retry next frame.
            while (currentUnspawnedElement < sortedRoadElements.Count && !escapeWhileLoop)
            {
                var roadElement = sortedRoadElements[currentUnspawnedElement];

                float roadElementWorldX = roadElement.RoadElementTransform.PositionX + roadSegmentPosition.x;

                // Both arguments get the same world X.
                var element_WorldState = horizontalVisibility.GetState(roadElementWorldX, roadElementWorldX);

                switch (element_WorldState)
                {
                    case HorizontalVisibilityState.CompleteRight:
                        escapeWhileLoop = true;
                        break;

                    case HorizontalVisibilityState.Middle:
                        SpawnElement(roadElement);
                        // this element has been created and maybe throwed to the pool
                        // but it still have to be destroied
                        // so we will let it store in spwanedRoadElements
                        currentUnspawnedElement++;
                        break;

                    // Elements already past the left edge are never spawned; the cursor moves on
                    // without adding anything to spawnedElements.
                    case HorizontalVisibilityState.CompleteLeft:
                        // so we just pass it to save CPU power
                        currentUnspawnedElement++;
                        break;
                }
            }
        }

        private void SpawnElement(RoadElementDataCommon roadElementDataCommon)
        {
            // Every spawned element gets this segment's model and is recorded for later pooling.
            IRoadElementModel newElement = roadElementSpawner.Spawn(roadElementDataCommon, roadSegmentModel);
            spawnedElements.Add(newElement);
        }
    }
}
