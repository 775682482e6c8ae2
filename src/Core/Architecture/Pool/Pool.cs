/*
 * Idle instances sit on a stack, so the most recently returned one is handed out first. Each
 * member gets a back reference to this pool, and its InPool flag is set when it comes back and
 * cleared when it is taken. PushPrototype must run before an empty pool is asked to grow.
 */
using System.Collections.Generic;

namespace GALDETRO.Core.Architecture.Pool
{
    /// <summary>
    /// Hands out pooled instances, cloning the prototype when the pool is empty, and takes them
    /// back.
    /// </summary>
    public class Pool<T> : IPool<T> where T : IPoolMember<T>
    {
        private T prototype;
        private readonly Stack<T> instances = new Stack<T>();

        public void PushPrototype(T prototype)
        {
            prototype.Pool = this;
            this.prototype = prototype;
        }

        public void PushInstance(T instance)
        {
            instance.Pool = this;
            instance.InPool = true;
            instances.Push(instance);
        }

        public T TakeInstance(bool canGrow)
        {
            T instance;
            if (instances.Count > 0)
            {
                instance = instances.Pop();
            }
            else if (canGrow)
            {
                instance = prototype.Clone();
                instance.Pool = this;
            }
            else
            {
                // With the pool empty and growth not allowed, callers get default(T) and must
                // check for it.
                return default(T);
            }

            instance.InPool = false;
            return instance;
        }
    }
}
