/*
 * Action time state: a time scale, a paused flag and a list of time effect handlers. Effect
 * controllers are added with a duration, in the same way as in the action camera model.
 */
using System.Collections.Generic;
using GALDETRO.Core.Gameplay.Controller.ActionTime;

namespace GALDETRO.Core.Gameplay.Model.ActionTime
{
    public interface IActionTimeModel
    {
        float TimeScale { get; set; }
        bool Paused { get; set; }
        /// <summary>
        /// The property is get-only, so the handler list can be changed in place but cannot be
        /// replaced.
        /// </summary>
        List<TimeEffectHandler> TimeEffectHandlers { get; }

        void AddEffectController(IActionTimeEffectController effectController, float duration);
    }
}
