/*
 * Puts the prototype name for the given character id into the text; the base SetContent hook is
 * left empty.
 */
using GALDETRO.Core.GameData;
using GALDETRO.Core.Architecture.UI;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterNameDisplayer : TextContentSetter
	{

		public void SetContentForCharacter (int characterId)
		{
			Text.text = CharactersManager.Instance.GetPrototype(characterId).Name;
		}

		protected override void SetContent ()
		{

		}
	}
}
