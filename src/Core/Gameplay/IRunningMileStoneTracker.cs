/*
 * Tracks running milestones, exposing the current milestone in meters and an event for each new
 * milestone.
 */
using System;

namespace GALDETRO.Core.Gameplay
{
    public interface IRunningMileStoneTracker
    {
        float CurrentileStoneMeter { get; }
        event Action OnNewMileStone;
    }
}
