/*
 * Pauses only from the Play state and resumes only from the Pause state. Each change sets the
 * action time model's Paused flag and then dispatches the matching workflow event. A call made in
 * any other state does nothing.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Controller;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperController
{
	public class GamePauseController : MonoBehaviour
	{
		public void PauseGame()
		{
			if (MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.GameplayState != GameplayState.Play)
			{
				return;
			}

			// The flag is set before the dispatch, so the pause handlers run with time already
			// paused.
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionTime.Paused = true;
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchPause();
		}

		public void UnpauseGame()
		{
			if (MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.GameplayState != GameplayState.Pause)
			{
				return;
			}

			MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionTime.Paused = false;
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchResume();
		}
	}
}
