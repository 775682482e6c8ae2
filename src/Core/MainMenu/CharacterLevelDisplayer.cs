/*
 * Shows a character's level as "Level: n/total", converting the zero-based saved level to a
 * one-based number.
 */
using GALDETRO.Core.GameData;
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterLevelDisplayer : TextContentSetter
	{
		public void SetContentForCharacter (int characterId)
		{
			var characterLevels = CharactersManager.Instance.GetPrototype(characterId).Levels;
			PlayerOwnedObject currentCharacterInfo;
			// A character with no owned record shows level 1. An owned character at saved level 2
			// shows 3, giving "Level: 3/5" when there are five levels.
			int level = 1;
			if (PlayerDataManager.Instance.CharacterProgress.Data.TryGetPlayerOwnedObject(characterId, out currentCharacterInfo))
			{
				level = currentCharacterInfo.ObjectLevel + 1;
			}

			Text.text = string.Format("Level: {0}/{1}", level, characterLevels.LevelsCount);
		}

		protected override void SetContent ()
		{
		}
	}
}
