/*
 * Every Dispatch method checks the current state first and returns false, raising nothing, when
 * the move is not allowed, so callers can dispatch and read the result. For ordinary switches the
 * state is set before the event, so handlers already see the new state. Quit and Replay raise
 * their event and then load a scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GALDETRO.Core.Gameplay.Controller
{
    /// <summary>
    /// The states of a run. A run starts with Initialize then LateInitialize and goes to Play.
    /// Pause and Die come from Play, Resume from Pause, Resurrect and Over from Die; Quit,
    /// Replay and Reinitialize from Pause or Over. Quit loads the menu scene and Replay the
    /// gameplay scene again.
    /// </summary>
    public class GameplayWorkflow : MonoBehaviour, IGameplayWorkflow
    {
        private const string menuSceneName = "menu";
        private const string gameplaySceneName = "gameplay";

        public GameplayState GameplayState { get; private set; }

        public event Action Initialize;
        public event Action LateInitialize;
        public event Action Pause;
        public event Action Resume;
        public event Action Die;
        public event Action Over;
        public event Action Quit;
        public event Action Replay;
        public event Action Resurrect;
        public event Action Reinitialize;

        /// <summary>
        /// Unity's Start begins the first run, so Initialize and LateInitialize handlers must be
        /// subscribed before then; subscribers added later miss the first run's events.
        /// </summary>
        public void Start()
        {
            StartRun();
        }

        public bool DispatchPause()
        {
            return Switch(GameplayState.Play, GameplayState.Pause, Pause);
        }

        public bool DispatchResume()
        {
            return Switch(GameplayState.Pause, GameplayState.Play, Resume);
        }

        public bool DispatchDie()
        {
            return Switch(GameplayState.Play, GameplayState.Die, Die);
        }

        public bool DispatchResurrect()
        {
            return Switch(GameplayState.Die, GameplayState.Play, Resurrect);
        }

        public bool DispatchOver()
        {
            return Switch(GameplayState.Die, GameplayState.Over, Over);
        }

        public bool DispatchQuit()
        {
            return LeaveRun(Quit, menuSceneName);
        }

        public bool DispatchReplay()
        {
            return LeaveRun(Replay, gameplaySceneName);
        }

        /// <summary>
        /// Restarts the run in place without loading a scene. Reinitialize handlers run while the
        /// state is still Pause or Over, then StartRun raises Initialize and LateInitialize and
        /// ends in Play.
        /// </summary>
        public bool DispatchReinitialize()
        {
            if (!IsPausedOrOver())
            {
                return false;
            }

            Raise(Reinitialize);
            StartRun();
            return true;
        }

        private void StartRun()
        {
            // While both initialize events run, the state reads Initialize, so no Dispatch call
            // from a handler succeeds. Play is set only after the LateInitialize handlers finish.
            GameplayState = GameplayState.Initialize;
            Raise(Initialize);
            Raise(LateInitialize);
            GameplayState = GameplayState.Play;
        }

        private bool LeaveRun(Action stateEvent, string sceneName)
        {
            if (!IsPausedOrOver())
            {
                return false;
            }

            Raise(stateEvent);
            // The event is raised before the scene load, so handlers still run against the current
            // scene.
            SceneManager.LoadScene(sceneName);
            return true;
        }

        private bool IsPausedOrOver()
        {
            return GameplayState == GameplayState.Pause || GameplayState == GameplayState.Over;
        }

        private bool Switch(GameplayState from, GameplayState to, Action stateEvent)
        {
            if (GameplayState != from)
            {
                return false;
            }

            GameplayState = to;
            Raise(stateEvent);
            return true;
        }

        private static void Raise(Action action)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
