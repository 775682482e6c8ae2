/*
 * Event bus keyed by strings. DispatchEvent sends an identifier, and RegisterEventListener
 * subscribes a listener to one identifier. AnyEvent handlers receive the identifier as an
 * argument.
 */
namespace GALDETRO.Core.Gameplay
{
    public interface IGlobalEventHub
    {
        event GlobalEventHubEventHandler AnyEvent;
        void DispatchEvent(string eventIdentifier);
        void RegisterEventListener(string eventIdentifier, GlobalEventHubEventHandler listener);
    }
}
