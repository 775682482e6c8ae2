/*
 * Character binding for the shared context button manager: it supplies the character manager and
 * saved character progress, and writes character progress when the base calls SaveData.
 */
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterSelectionContextButtonManager : PlayerScreenContextButtonManager
	{
		#region implemented abstract members of PlayerScreenContextButtonManager
		
		protected override IObjectsManager GetObjectsManger ()
		{
			return CharactersManager.Instance;
		}

		protected override PlayerOwnedObjectProgressData GetPlayerOwnedObjectProgressData ()
		{
			return PlayerDataManager.Instance.CharacterProgress.Data;
		}
		
		protected override void SaveData ()
		{
			PlayerDataManager.Instance.CharacterProgress.SaveData();
		}
		#endregion
	}
}
