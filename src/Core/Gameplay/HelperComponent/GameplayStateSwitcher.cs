/*
 * Exposes parameterless public methods that forward to the gameplay workflow's over, resurrect,
 * quit and replay dispatches. Each method looks up the singleton at call time.
 */
using GALDETRO.Core.Architecture;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class GameplayStateSwitcher : MonoBehaviour
	{
		public void SwitchToGameOver()
		{
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchOver();
		}

		public void SwitchToResurrect()
		{
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchResurrect();
		}

		public void SwitchToQuit()
		{
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchQuit();
		}

		public void SwitchToReplay()
		{
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchReplay();
		}
	}
}
