/*
 * Keeps one prototype and one stack of idle instances per prototype id. A pushed prototype is
 * stored under its own PrototypeId, replacing any earlier one with that id. Returned instances are
 * marked InPool and stacked, so the last one returned is the first taken. TakeInstance pops an
 * idle instance if one exists; otherwise, when canGrow is set and a prototype exists, it clones
 * the prototype and tags the clone with this pool and the id. With neither, it returns default(T).
 */
using System.Collections.Generic;

namespace GALDETRO.Core.Architecture.Pool
{
    /// <summary>
    /// A pool per prototype id: hands out pooled instances of a prototype, cloning it when none is
    /// left, and takes them back.
    /// </summary>
    public class MultiPrototypesPool<T> : IMultiPrototypesPool<T> where T : IMultiPrototypesPoolMember<T>
    {
        private readonly Dictionary<int, T> prototypes = new Dictionary<int, T>();
        private readonly Dictionary<int, Stack<T>> instances = new Dictionary<int, Stack<T>>();

        public bool ContainsPrototype(int prototypeId)
        {
            return prototypes.ContainsKey(prototypeId);
        }

        /// <summary>
        /// An explicit implementation, so it is reachable only through the interface.
        /// </summary>
        void IMultiPrototypesPool<T>.PushPrototype<U>(U prototype)
        {
            prototype.Pool = this;
            prototypes[prototype.PrototypeId] = prototype;
        }

        public void PushInstance(T instance)
        {
            instance.Pool = this;
            instance.InPool = true;
            GetInstances(instance.PrototypeId).Push(instance);
        }

        public T TakeInstance(int prototypeId, bool canGrow)
        {
            var pooled = GetInstances(prototypeId);
            T instance;
            if (pooled.Count > 0)
            {
                instance = pooled.Pop();
            }
            else if (canGrow && prototypes.ContainsKey(prototypeId))
            {
                instance = prototypes[prototypeId].Clone();
                instance.Pool = this;
                instance.PrototypeId = prototypeId;
            }
            else
            {
                return default(T);
            }

            instance.InPool = false;
            return instance;
        }

        private Stack<T> GetInstances(int prototypeId)
        {
            Stack<T> pooled;
            if (!instances.TryGetValue(prototypeId, out pooled))
            {
                pooled = new Stack<T>();
                // A stack is created on first use, so any id, even one without a prototype, gets
                // an empty stack.
                instances.Add(prototypeId, pooled);
            }

            return pooled;
        }
    }
}
