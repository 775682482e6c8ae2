/*
 * Turns ability presses into the inspector-configured weapon event: Awake subscribes to the
 * gameplay model's main input, and only Ability in the Down state dispatches.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;

namespace GALDETRO.Core.Gameplay.Controller
{
	public class WeaponTriggerer : MonoBehaviour
	{
		[SerializeField]
		private OrderedEventDispatcher onWeaponTriggered;

		public void Awake ()
		{
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.MainInput.StateChanged += MainInput_StateChanged;
		}

		private void MainInput_StateChanged (MainInput input, InputState state)
		{
			if (input == MainInput.Ability && state == InputState.Down)
			{
				onWeaponTriggered.Dispatch();
			}
		}

	}
}
