/*
 * Root component of a road element that ties together its child controllers, pooling and
 * activation. Initialize collects every IRoadElementController among the children, hands each one
 * the model and calls its Initialize. Clone instantiates the object and calls OnRoadElementClone
 * on each copied controller, paired with the original's; that is where controllers subscribe to
 * the model's events. Activation changes register or remove the element with the alive element
 * manager. ApplyData stores placement data and raises OnApplyData, while the collision, message
 * and pool events fan out to subscribed controllers.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Architecture.Pool;
using GALDETRO.Core.Gameplay.GreenPower;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementModel : ClassEncapsulator<IRoadElementModel>, IRoadElementModel, IMultiPrototypesPoolMember<IRoadElementModel>, IActivatable, IPoolMemberBase<IRoadElementModel>, ICloneable<IRoadElementModel>
    {
        [SerializeField]
        [ReadOnly]
        private int elementId;

        [SerializeField]
        [ReadOnly]
        private IRoadSegmentModel roadSegmentModel;

        [SerializeField]
        private RoadElementTag tags;

        [Header("")]
        [SerializeField]
        private Transform weakPointTransform;
        [SerializeField]
        private Vector3 weakPointOffset = Vector3.zero;

        private RoadElementDataCommon roadElementDataCommon;


        [SerializeField]
        [ReadOnly]
        private List<Component> roadElementControllers;


        private IMultiPrototypesPool<IRoadElementModel> pool;
        /// <summary>
        /// Set and read by the pool through IPoolMemberBase; the model's own methods do not read
        /// it.
        /// </summary>
        private bool inPool;


        public event RoadElementApplyData OnApplyData;
        public event Action OnRevive;
        public event Action OnBackToPool;

        public event Action OnHitPlayer;
        public event Action<IGreenPowerObject> OnHitGreenPower;

        public event Action<IMessage> OnReceivedMessage;


        IMultiPrototypesPool<IRoadElementModel> IMultiPrototypesPoolMember<IRoadElementModel>.Pool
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

        int IMultiPrototypesPoolMember<IRoadElementModel>.PrototypeId
        {
            get
            {
                // PrototypeId and ElementId are the same value, so setting either one changes
                // both.
                return ((IRoadElementModel)this).ElementId;
            }

            set
            {
                ((IRoadElementModel)this).ElementId = value;
            }
        }

        bool IPoolMemberBase<IRoadElementModel>.InPool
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


        int IRoadElementModel.ElementId
        {
            get
            {
                return elementId;
            }

            set
            {
                elementId = value;
            }
        }

        RoadElementDataCommon IRoadElementModel.RoadElementDataCommon
        {
            get
            {
                return roadElementDataCommon;
            }
        }

        IRoadSegmentModel IRoadElementModel.RoadSegmentModel
        {
            get
            {
                return roadSegmentModel;
            }

            set
            {
                roadSegmentModel = value;
            }
        }

        RoadElementTag IRoadElementModel.Tags
        {
            get
            {
                return tags;
            }
        }


        private WeakPointPositionProvider weakPointPositionProvider;
        IPositionProvider IRoadElementModel.WeakPointPositionProvider
        {
            get
            {
                // Created on first access and then kept. The transform reference and the offset
                // value are captured at that moment, so later edits to weakPointOffset do not
                // reach it.
                if (weakPointPositionProvider == null)
                {
                    weakPointPositionProvider = new WeakPointPositionProvider(weakPointTransform, weakPointOffset);
                }

                return weakPointPositionProvider;
            }
        }



        void IRoadElementModel.ApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            this.roadElementDataCommon = roadElementDataCommon;
            // Both values are stored before the event, so handlers that read RoadSegmentModel, as
            // RoadElementTransformSetter does, see the new segment.
            this.roadSegmentModel = roadSegmentModel;

            if (OnApplyData != null)
            {
                OnApplyData(roadElementDataCommon, roadSegmentModel);
            }
        }



        public void DispatchHitPlayerEvent()
        {
            if(OnHitPlayer != null)
            {
                OnHitPlayer();
            }
        }

        public void DispatchHitGreenPowerEvent(IGreenPowerObject greenPower)
        {
            if(OnHitGreenPower != null)
            {
                OnHitGreenPower(greenPower);
            }
        }


        public void ReceiveMessage(IMessage message)
        {
            if(OnReceivedMessage != null)
            {
                OnReceivedMessage(message);
            }
        }

        public void GoBackToPool()
        {
            ((IActivatable)this).SetActiveSelf(false);
            // Deactivation comes first, removing the element from the alive manager before the
            // pool takes it back. pool must already have been set through
            // IMultiPrototypesPoolMember.Pool.
            pool.PushInstance(this);

            if(OnBackToPool != null)
            {
                // Raised last, after the instance is already back in the pool.
                OnBackToPool();
            }
        }


        IRoadElementModel ICloneable<IRoadElementModel>.Clone()
        {
            // The clone's controllers get the clone as their model before any OnRoadElementClone
            // call, so their subscriptions attach to the clone. The source must have run
            // Initialize first so the copied list is filled.
            RoadElementModel clone = Instantiate(this);
            clone.SetRoadElementModelForRoadElementControllers();
            clone.CloneRoadElementControllers(this, roadElementControllers);

            return clone;
        }




        bool IActivatable.IsDestroyed
        {
            get
            {
                // Unity's overloaded equality reports a destroyed object as null, so this is true
                // after destruction.
                return this == null;
            }
        }

        bool IActivatable.ActiveSelf
        {
            get
            {
                return gameObject.activeSelf;
            }
        }

        bool IActivatable.ActiveInHierarchy
        {
            get
            {
                return gameObject.activeInHierarchy;
            }
        }

        void IActivatable.Initialize()
        {
            // Order matters: the list must exist before the model is assigned, and each controller
            // has its model before its own Initialize runs.
            GetRoadElementControllers();
            SetRoadElementModelForRoadElementControllers();
            InitializeRoadElementControllers();
        }

        void IActivatable.SetActiveSelf(bool activeSelf)
        {
            // No-op when the state is unchanged, so registration, removal and OnRevive happen only
            // on a real transition.
            if(activeSelf == gameObject.activeSelf)
            {
                return;
            }

            gameObject.SetActive(activeSelf);
            if (activeSelf)
            {
                // OnRevive runs after registration, so revive handlers already find the element in
                // the alive set.
                MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.AliveRoadElementManager.Register(this);
                if(OnRevive != null)
                {
                    OnRevive();
                }
            }
            else
            {
                MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.AliveRoadElementManager.Remove(this);
            }
        }

        void IActivatable.Destroy()
        {
            GameObject.Destroy(gameObject);
        }

        void IActivatable.DestroyImmediately()
        {
            GameObject.DestroyImmediate(gameObject);
        }



        protected override IRoadElementModel GetEncapsulatedClass()
        {
            return this;
        }


        private void GetRoadElementControllers()
        {
            IRoadElementController[] roadElementControllers = GetComponentsInChildren<IRoadElementController>();

            this.roadElementControllers = new List<Component>();

            foreach (IRoadElementController roadElementController in roadElementControllers)
            {
                // Stored as Component so the list can be serialized; the as-cast yields null for
                // an implementation that is not a Component.
                this.roadElementControllers.Add(roadElementController as Component);
            }
        }

        private void SetRoadElementModelForRoadElementControllers()
        {
            foreach (Component roadElementController in roadElementControllers)
            {
                (roadElementController as IRoadElementController).RoadElementModel = this;
            }
        }

        private void InitializeRoadElementControllers()
        {
            for (int i = 0; i < roadElementControllers.Count; i++)
            {
                (roadElementControllers[i] as IRoadElementController).Initialize();
            }
        }

        private void CloneRoadElementControllers(IRoadElementModel originalRoadElementModel, List<Component> originalRoadElementController)
        {
            for (int i = 0; i < roadElementControllers.Count; i++)
            {
                IRoadElementController currentRoadElementController = roadElementControllers[i] as IRoadElementController;

                // Pairs controllers by index, relying on the copied list keeping the original's
                // order; the original list must be at least as long as the clone's.
                currentRoadElementController.OnRoadElementClone(originalRoadElementModel, originalRoadElementController[i] as IRoadElementController);
            }
        }

        public void OnValidate()
        {
        }





        /// <summary>
        /// Position provider for the weak point, handed to followers such as FireCoreBullet's so
        /// they can track it.
        /// </summary>
        private class WeakPointPositionProvider : IPositionProvider
        {
            private Vector3 offset;
            private Transform weakPointTransform;

            public WeakPointPositionProvider(Transform weakPointTransform, Vector3 offset)
            {
                this.offset = offset;
                this.weakPointTransform = weakPointTransform;
            }

            public Vector3 Position
            {
                get
                {
                    Vector3 lossyScale = weakPointTransform.lossyScale;
                    // The offset is scaled per axis by lossy scale and rotation is ignored:
                    // position (10, 2, 0), scale (2, 1, 1) and offset (0.5, 1, 0) give (11, 3, 0).
                    return weakPointTransform.position + new Vector3(lossyScale.x * offset.x, lossyScale.y * offset.y, lossyScale.z * offset.z);
                }
            }
        }
    }
}
