/*
 * Builds the character detail text. It shows the current level's gear and score bonuses as
 * percentages, followed by either the next level's gains, including which powerup gets longer, or
 * the maxed message. Content is set only through SetContentForCharacter; the base SetContent hook
 * does nothing.
 */
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterDescriptionDisplayer : TextContentSetter
	{
		[SerializeField, Multiline]
		private string currentLevelText = "Current level:\n- Gears bonus: {0:0.00}%\n- Score bonus: {1:0.00}%\n";


		[SerializeField, Multiline]
		private string nextLevelText = "Next level:\n- Gears bonus: +{0:0.00}%\n- Score bonus: +{1:0.00}%\n- {2}: +{3:0.00} s";


		[SerializeField, Multiline]
		private string maxedLevelText = "You've reached maximum level for this character";


		public void SetContentForCharacter (int characterId)
		{
			var characterLevels = CharactersManager.Instance.GetPrototype(characterId).Levels;

			var levelId = PlayerDataManager.Instance.CharacterProgress.Data.GetPlayerFakedOwnedObject(characterId, new PlayerOwnedObject(){ ObjectLevel = 0 }).ObjectLevel;
			var currentLevel = characterLevels.GetLevelInfo(levelId);

			CharacterLevelInfo? nextLevelWrapper = null;
			// Levels are zero-based: with 5 levels, ids 0 to 3 get a next level, while id 4 leaves
			// the wrapper null and selects the maxed text.
			if (levelId < characterLevels.LevelsCount -1)
			{
				nextLevelWrapper = characterLevels.GetLevelInfo(levelId+1);
			}

			Text.text = GetDetailText(currentLevel, nextLevelWrapper);
		}

		private string GetDetailText (CharacterLevelInfo currentLevel, CharacterLevelInfo? nextLevelWrapper)
		{
			string result;
			// Buff values are scaled by 100 for display, so 0.125 shows as 12.50 under the
			// {0:0.00} format.
			var currentGearBonus = currentLevel.GetNotPowerupBuffValue(BuffProperty.FinalCoinsBonus) * 100;
			var currentScoreBonus = currentLevel.GetNotPowerupBuffValue(BuffProperty.FinalScoreBonus) * 100;
			result = string.Format(currentLevelText, currentGearBonus, currentScoreBonus);

			if (!nextLevelWrapper.HasValue)
			{
				return result + maxedLevelText;
			}

			var nextLevel = nextLevelWrapper.Value;

			// Gains are differences in percentage points between the two levels; for example,
			// 15.00 minus 12.50 shows as +2.50%.
			var gearBonusGain = nextLevel.GetNotPowerupBuffValue(BuffProperty.FinalCoinsBonus) * 100 - currentGearBonus;
			var scoreBonusGain = nextLevel.GetNotPowerupBuffValue(BuffProperty.FinalScoreBonus) * 100 - currentScoreBonus;

			string powerupName;
			float powerupIncrease;
			// Fills the powerup name and duration increase used for the last line of the next
			// level text.
			currentLevel.FindIncreasingPowerup(nextLevel, out powerupName, out powerupIncrease);

			result += string.Format(nextLevelText,  gearBonusGain, scoreBonusGain, powerupName, powerupIncrease);
			return result;
		}

		protected override void SetContent ()
		{
		}
	}
}
