namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// An object that can be initialized, switched on and off, and destroyed.
    /// </summary>
    public interface IActivatable
    {
        bool IsDestroyed { get; }
        bool ActiveSelf { get; }
        bool ActiveInHierarchy { get; }

        void Initialize();
        void SetActiveSelf(bool active);
        void Destroy();
        void DestroyImmediately();
    }
}
