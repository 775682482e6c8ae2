namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// A message with its subject, such as one of the road element message subjects.
    /// </summary>
    public class Message : IMessage
    {
        public Message(string subject)
        {
            Subject = subject;
        }

        public string Subject { get; private set; }
    }
}
