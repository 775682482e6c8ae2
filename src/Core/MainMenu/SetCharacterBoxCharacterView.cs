/*
 * Wraps character box actions: load a given character or the equipped one, and replay the drop-in
 * animation each time.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu
{
	public class SetCharacterBoxCharacterView : MonoBehaviour
	{
		public void ViewCharacterId (int characterId)
		{
			MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterLoader.ViewCharacterId(characterId);
			MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterAppearing.Reuppear();
		}

		public void ViewCurrentCharacter ()
		{
			MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterLoader.ViewCurrentOwnedCharacter();
			MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterAppearing.Reuppear();
		
		}

		public void ViewCurrentCharacterIfDifferent ()
		{
			// Skips the reload and the drop when the equipped character is already the one shown.
			if (!MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterLoader.IsVewingCurrentCharacterId)
			{
				ViewCurrentCharacter();
			}
		}

	}
}
