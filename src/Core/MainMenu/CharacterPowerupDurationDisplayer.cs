using UnityEngine;
using UnityEngine.UI;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.GameData;
using GALDETRO.Core.HelperComponent;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.MainMenu
{
	/// <summary>
	/// Shows one power-up's duration as text and as a bar width.
	/// </summary>
	public class CharacterPowerupDurationDisplayer : MonoBehaviour
	{
		[SerializeField]
		private UISetWidthByPercentage widthSetter;

		[SerializeField]
		private Text textValue;

		[SerializeField]
		private float minDuration;

		[SerializeField]
		private float maxDuration;

		[SerializeField]
		private BuffProperty buffProperty;

		public void SetContentForCharacter (int characterId)
		{
			var characterLevels = CharactersManager.Instance.GetPrototype(characterId).Levels;

			var levelId = PlayerDataManager.Instance.CharacterProgress.Data.GetPlayerFakedOwnedObject(characterId, new PlayerOwnedObject(){ ObjectLevel = 0 }).ObjectLevel;
			var duration = characterLevels.GetLevelInfo(levelId).GetPowerupBuffValue(buffProperty);

			textValue.text = string.Format("{0:0.00}s", duration);

			// The bar spans minDuration to maxDuration: with a span of 5 to 15, a duration of 5
			// shows no bar. If maxDuration equals minDuration, the division is by zero.
			widthSetter.CurrentPercentage = (duration - minDuration) / (maxDuration - minDuration);
		}
	}
}
