/*
 * Fills every character detail widget for one character id: name, description, level and each
 * powerup duration bar. It remembers that id so RefreshContent can redraw the same character.
 */
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterSelectionDetailPanelManager : MonoBehaviour
	{
		[SerializeField]
		private CharacterNameDisplayer characterNameDisplayer;

		[SerializeField]
		private CharacterDescriptionDisplayer characterDescriptionDisplayer;
		
		[SerializeField]
		private CharacterLevelDisplayer characterLevelDisplayer;

		[SerializeField]
		private CharacterPowerupDurationDisplayer[] powerupDisplay;


		/// <summary>
		/// If RefreshContent runs before any SetContentForCharacter call, it passes -1 to every
		/// displayer.
		/// </summary>
		private int currentCharacterId = -1;

		public void SetContentForCurrentOwnedCharacter ()
		{
			SetContentForCharacter(PlayerData.PlayerDataManager.Instance.CharacterProgress.Data.CurrentObject.ObjectId);
		}

		public void SetContentForCharacter (int characterId)
		{
			currentCharacterId = characterId;
			characterNameDisplayer.SetContentForCharacter(characterId);
			characterDescriptionDisplayer.SetContentForCharacter(characterId);
			characterLevelDisplayer.SetContentForCharacter(characterId);

			// Each bar in the array shows the buff property configured on it, so every bar gets
			// the same character id.
			foreach (var durationDisplayer in powerupDisplay) {
				durationDisplayer.SetContentForCharacter(characterId);
			}
		}
		
		public void RefreshContent()
		{
			SetContentForCharacter(currentCharacterId);
		}

	}
}
