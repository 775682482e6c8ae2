namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// Something drawn that is set up once and can be shown or hidden.
    /// </summary>
    public interface ISimpleRenderer
    {
        void Initialize();
        bool SelfVisible { get; set; }
    }
}
