/*
 * Delivers string-identified events. Every dispatch goes first to AnyEvent subscribers and then to
 * the handlers registered under that exact identifier, matched by string equality.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// String-keyed events of the run.
    /// </summary>
    public class GlobalEventHub : MonoBehaviour, IGlobalEventHub
    {
        private readonly Dictionary<string, GlobalEventHubEventHandler> listeners = new Dictionary<string, GlobalEventHubEventHandler>();

        public event GlobalEventHubEventHandler AnyEvent;

        public void DispatchEvent(string eventIdentifier)
        {
            if (AnyEvent != null)
            {
                AnyEvent(eventIdentifier);
            }

            GlobalEventHubEventHandler listener;
            if (listeners.TryGetValue(eventIdentifier, out listener) && listener != null)
            {
                listener(eventIdentifier);
            }
        }

        public void RegisterEventListener(string eventIdentifier, GlobalEventHubEventHandler listener)
        {
            GlobalEventHubEventHandler registered;
            listeners.TryGetValue(eventIdentifier, out registered);
            // Delegate + works when the key is missing and registered is null, so the first
            // listener creates the entry; adding the same handler twice makes it run twice per
            // dispatch.
            listeners[eventIdentifier] = registered + listener;
        }
    }
}
