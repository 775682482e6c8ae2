/*
 * Routes input state changes to StateChanged subscribers, but only for inputs that are currently
 * turned on. An input that is turned off drops its changes rather than queuing them, and turning
 * it back on does not replay them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    /// <summary>
    /// The player's input buttons. An input that is turned off dispatches no state change.
    /// </summary>
    public class MainInputModel : MonoBehaviour, IMainInputModel
    {
        private readonly Dictionary<MainInput, bool> activeStates = new Dictionary<MainInput, bool>();

        public event MainInputStateChangedHandler StateChanged;
        public event MainInputActiveStateChangedHandler ActiveStateChanged;

        public void DispatchStateChange(MainInput mainInput, InputState inputState)
        {
            if (GetActiveState(mainInput) && StateChanged != null)
            {
                StateChanged(mainInput, inputState);
            }
        }

        public bool GetActiveState(MainInput mainInput)
        {
            bool active;
            // An input missing from the dictionary counts as active, so every input starts on
            // until SetActiveState(false) is called for it.
            return !activeStates.TryGetValue(mainInput, out active) || active;
        }

        public void SetActiveState(MainInput mainInput, bool active)
        {
            // Returns early when the state is unchanged, so ActiveStateChanged fires only on a
            // real change. For example, setting a never-touched input to true stores nothing and
            // raises nothing.
            if (GetActiveState(mainInput) == active)
            {
                return;
            }

            activeStates[mainInput] = active;
            if (ActiveStateChanged != null)
            {
                ActiveStateChanged(mainInput, active);
            }
        }
    }
}
