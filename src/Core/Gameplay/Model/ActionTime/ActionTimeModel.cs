/*
 * Holds the run's time scale (1 by default), a pause flag and the running time effects.
 * AddEffectController appends a handler that starts at time 0 for the given duration. Nothing here
 * combines the effects with the scale.
 */
using System;
using System.Collections.Generic;
using GALDETRO.Core.Gameplay.Controller.ActionTime;

namespace GALDETRO.Core.Gameplay.Model.ActionTime
{
    /// <summary>
    /// The time scale of the run, paused or changed by time effects.
    /// </summary>
    [Serializable]
    public class ActionTimeModel : IActionTimeModel
    {
        private float timeScale = 1;
        private readonly List<TimeEffectHandler> timeEffectHandlers = new List<TimeEffectHandler>();

        public float TimeScale
        {
            get { return timeScale; }
            set { timeScale = value; }
        }

        public bool Paused { get; set; }

        /// <summary>
        /// Returns the live list. Callers change it directly, and because the handlers are structs,
        /// an edited element must be stored back by index.
        /// </summary>
        public List<TimeEffectHandler> TimeEffectHandlers
        {
            get { return timeEffectHandlers; }
        }

        public void AddEffectController(IActionTimeEffectController effectController, float duration)
        {
            timeEffectHandlers.Add(new TimeEffectHandler(effectController, duration));
        }
    }
}
