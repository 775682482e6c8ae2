namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// A message sent to an object; receivers tell messages apart by their subject.
    /// </summary>
    public interface IMessage
    {
        string Subject { get; }
    }
}
