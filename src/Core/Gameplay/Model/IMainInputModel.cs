/*
 * Main input state covering three inputs: up, down and ability. Each input passes through down,
 * hold and release phases and has an active flag. DispatchStateChange and SetActiveState are the
 * writing calls, and StateChanged and ActiveStateChanged are the matching events.
 */
namespace GALDETRO.Core.Gameplay.Model
{
    public enum MainInput { Up, Down, Ability }
    /// <summary>
    /// InputState.Down and MainInput.Down are separate members of different enums, so code must
    /// qualify the one it means.
    /// </summary>
    public enum InputState { Down, Hold, Release}

    public delegate void MainInputStateChangedHandler(MainInput input, InputState state);
    public delegate void MainInputActiveStateChangedHandler(MainInput input, bool activeState);

    public interface IMainInputModel
    {
        event MainInputStateChangedHandler StateChanged;
        event MainInputActiveStateChangedHandler ActiveStateChanged;
        void DispatchStateChange(MainInput mainInput, InputState inputState);
        bool GetActiveState(MainInput mainInput);
        void SetActiveState(MainInput mainInput, bool active);
    }
}
