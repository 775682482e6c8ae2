/*
 * Callback type for the global event hub, which receives the string identifier of the event.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public delegate void GlobalEventHubEventHandler(string eventIdentifier);
}
