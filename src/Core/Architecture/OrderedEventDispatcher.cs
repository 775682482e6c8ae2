using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.Core.Architecture
{
    /// <summary>
    /// An inspector event made of steps that Dispatch invokes in their list order.
    /// </summary>
    [Serializable]
    public class OrderedEventDispatcher
    {
        [SerializeField]
        private List<UnityEvent> orderedEvents = new List<UnityEvent>();

        public void Dispatch()
        {
            foreach (var orderedEvent in orderedEvents)
            {
                orderedEvent.Invoke();
            }
        }
    }
}
