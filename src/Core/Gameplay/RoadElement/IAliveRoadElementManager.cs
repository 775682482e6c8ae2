/*
 * Registry of live road elements. Elements are registered and removed through it, with events for
 * an element that was added and one that was removed. GetEnumerable walks the elements currently
 * held.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public interface IAliveRoadElementManager
    {
        event Action<IRoadElementModel> OnNewRoadElement;
        event Action<IRoadElementModel> OnRoadElementGetRemoved;

        void Register(IRoadElementModel roadElementModel);
        void Remove(IRoadElementModel roadElementModel);

        IEnumerable<IRoadElementModel> GetEnumerable();
    }
}
