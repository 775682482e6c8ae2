/*
 * Lifecycle contract for a gameplay session. It exposes the current GameplayState and one event
 * for each lifecycle step. Its Dispatch methods request pause, resume, death, game over, quit,
 * replay, resurrection and reinitialization. Each Dispatch method returns a bool that the caller
 * can check.
 */
using System;

namespace GALDETRO.Core.Gameplay.Controller
{
    public interface IGameplayWorkflow
    {
        GameplayState GameplayState { get; }

        /// <summary>
        /// Unlike the other events, Initialize and LateInitialize have no matching Dispatch method
        /// in this contract.
        /// </summary>
        event Action Initialize;
        event Action LateInitialize;
        event Action Pause;
        event Action Resume;
        event Action Die;
        event Action Over;
        event Action Quit;
        event Action Replay;
        event Action Resurrect;
        event Action Reinitialize ;
        bool DispatchPause();
        bool DispatchResume();
        bool DispatchDie();
        bool DispatchOver();
        bool DispatchQuit();
        bool DispatchReplay();
        bool DispatchResurrect();
        bool DispatchReinitialize();
    }


}
