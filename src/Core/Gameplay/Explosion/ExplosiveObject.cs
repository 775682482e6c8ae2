/*
 * A pooled explosion effect. The pool clones it inactive, and Explode places and shows it, then
 * starts a coroutine that hides it after lifeTime seconds and pushes it back to the pool set
 * through the pool member interface.
 */
using GALDETRO.Core.Architecture.Pool;
using System.Collections;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Explosion
{
    /// <summary>
    /// A pooled explosion: shows at a position, then goes back to its pool after lifeTime seconds.
    /// </summary>
    public class ExplosiveObject : MonoBehaviour, IExplosiveObject
    {
        [SerializeField]
        private float lifeTime = 1f;

        private IMultiPrototypesPool<IExplosiveObject> pool;
        private int prototypeId;
        private bool inPool;

        #region IExplosiveObject
        IMultiPrototypesPool<IExplosiveObject> IMultiPrototypesPoolMember<IExplosiveObject>.Pool
        {
            get { return pool; }
            set { pool = value; }
        }

        int IMultiPrototypesPoolMember<IExplosiveObject>.PrototypeId
        {
            get { return prototypeId; }
            set { prototypeId = value; }
        }

        bool IPoolMemberBase<IExplosiveObject>.InPool
        {
            get { return inPool; }
            set { inPool = value; }
        }

        /// <summary>
        /// The copy starts inactive; Explode brings it in.
        /// </summary>
        IExplosiveObject ICloneable<IExplosiveObject>.Clone()
        {
            ExplosiveObject clone = Instantiate(this);
            clone.gameObject.SetActive(false);
            return clone;
        }

        public void Explode(Vector3 position)
        {
            transform.position = position;
            gameObject.SetActive(true);
            // Unity cannot start a coroutine on an inactive object, so the object is activated
            // first.
            StartCoroutine(GoBackToPoolAfterLifeTime());
        }
        #endregion

        private IEnumerator GoBackToPoolAfterLifeTime()
        {
            // With lifeTime 1, an explosion started at time 5 goes back at about time 6.
            yield return new WaitForSeconds(lifeTime);
            // Hidden before the push, so a pooled instance stays out of sight until its next
            // Explode.
            gameObject.SetActive(false);
            pool.PushInstance(this);
        }
    }
}
