namespace GALDETRO.Core.Architecture.Pool
{
    /// <summary>
    /// A pool with several prototypes, told apart by their prototype ids.
    /// </summary>
    public interface IMultiPrototypesPool<T>
    {
        void PushPrototype<U>(U prototype) where U : T;
        void PushInstance(T instance);

        /// <summary>
        /// Takes a pooled instance of the prototype; when none is left and canGrow is true, a new
        /// clone of it.
        /// </summary>
        T TakeInstance(int prototypeId, bool canGrow);
    }

    public interface IMultiPrototypesPoolMember<T> : IPoolMemberBase<T>
    {
        IMultiPrototypesPool<T> Pool { get; set; }
        int PrototypeId { get; set; }
    }
}
