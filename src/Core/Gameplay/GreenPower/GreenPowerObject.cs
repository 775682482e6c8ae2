using GALDETRO.Core.Architecture.Pool;
using GALDETRO.Core.Collision;
using GALDETRO.Core.Gameplay.RoadElement;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.GreenPower
{
    /// <summary>
    /// A pooled green power object: taken from the pool by its prototype, activated at a position
    /// and sent back to the pool when done. Its collider sits on the "GreenPower" layer and carries
    /// this object as its message object, so the road elements it touches receive it; touching a
    /// right target also sends it back to the pool.
    /// </summary>
    public class GreenPowerObject : MonoBehaviour, IGreenPowerObject
    {
        [Header("GreenPowerObject")]
        [SerializeField]
        private SimpleCollisionReceiver collisionReceiver;

        private IMultiPrototypesPool<IGreenPowerObject> pool;
        private int prototypeId;
        private bool inPool;

        #region IGreenPowerObject
        IMultiPrototypesPool<IGreenPowerObject> IMultiPrototypesPoolMember<IGreenPowerObject>.Pool
        {
            get { return pool; }
            set { pool = value; }
        }

        int IMultiPrototypesPoolMember<IGreenPowerObject>.PrototypeId
        {
            get { return prototypeId; }
            set { prototypeId = value; }
        }

        bool IPoolMemberBase<IGreenPowerObject>.InPool
        {
            get { return inPool; }
            set { inPool = value; }
        }

        /// <summary>
        /// The copy starts inactive; Activate brings it in.
        /// </summary>
        IGreenPowerObject ICloneable<IGreenPowerObject>.Clone()
        {
            GreenPowerObject clone = Instantiate(this);
            clone.Deactivate();
            return clone;
        }

        public void Activate(Vector3 position)
        {
            transform.position = position;
            Activate();
        }

        public void Activate()
        {
            gameObject.SetActive(true);
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }
        #endregion

        private void Awake()
        {
            collisionReceiver.OnCollisionEnter += CollisionReceiver_OnCollisionEnter;
        }

        /// <summary>
        /// Pushes this object into its pool once, however often it is called before it comes back.
        /// </summary>
        public void GoBackToPool()
        {
            if (inPool)
            {
                return;
            }

            Deactivate();
            pool.PushInstance(this);
        }

        /// <summary>
        /// Any road element is a right target unless a subclass says otherwise.
        /// </summary>
        protected virtual bool IsRightTarget(IRoadElementModel roadElementModel)
        {
            return true;
        }

        private void CollisionReceiver_OnCollisionEnter(ISimpleCollider ourCollider, ISimpleCollider theirCollider)
        {
            IRoadElementModel roadElementModel = ((Component)theirCollider).GetComponentInParent<IRoadElementModel>();
            if (roadElementModel != null && IsRightTarget(roadElementModel))
            {
                GoBackToPool();
            }
        }
    }
}
