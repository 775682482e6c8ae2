/*
 * Tracks which road element models are currently active, as RoadElementModel registers and removes
 * itself on activation changes, and raises an event for each registration and removal.
 */
using GALDETRO.Core.Architecture.Pool;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{

    public class AliveRoadElementManager : MonoBehaviour, IAliveRoadElementManager
    {
        private HashSet<IRoadElementModel> aliveRoadElements = new HashSet<IRoadElementModel>();

        public event Action<IRoadElementModel> OnNewRoadElement;
        public event Action<IRoadElementModel> OnRoadElementGetRemoved;

        public IEnumerable<IRoadElementModel> GetEnumerable()
        {
            // Returns the live set, not a copy; calling Register or Remove while enumerating it
            // makes the enumeration throw.
            return aliveRoadElements;
        }



        public void Register(IRoadElementModel roadElementModel)
        {
            // The set ignores duplicates, but the event still fires; Remove likewise fires its
            // event even when the element was absent.
            aliveRoadElements.Add(roadElementModel);

            if(OnNewRoadElement != null)
            {
                OnNewRoadElement(roadElementModel);
            }
        }

        public void Remove(IRoadElementModel roadElementModel)
        {
            aliveRoadElements.Remove(roadElementModel);

            if(OnRoadElementGetRemoved != null)
            {
                OnRoadElementGetRemoved(roadElementModel);
            }
        }
    }
}
