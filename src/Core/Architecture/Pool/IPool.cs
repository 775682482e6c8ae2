namespace GALDETRO.Core.Architecture.Pool
{
    /// <summary>
    /// Hands out instances cloned from a prototype and takes them back for reuse.
    /// </summary>
    public interface IPool<T>
    {
        void PushPrototype(T prototype);
        void PushInstance(T instance);

        /// <summary>
        /// Takes a pooled instance; when none is left and canGrow is true, a new clone of the
        /// prototype.
        /// </summary>
        T TakeInstance(bool canGrow);
    }
}
