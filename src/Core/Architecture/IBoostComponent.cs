namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// A value that a boost container adds up with the other components it holds.
    /// </summary>
    public interface IBoostComponent<T>
    {
        T BoostValue { get; }
    }
}
