/*
 * Cape binding for the shared context button manager: it points the base at the cape manager and
 * saved cape progress, and persists cape progress when the base calls SaveData.
 */
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.MainMenu
{
	public class CapeSelectionContextButton : PlayerScreenContextButtonManager
	{
		#region implemented abstract members of PlayerScreenContextButtonManager
		
		protected override IObjectsManager GetObjectsManger ()
		{
			return CapesManager.Instance;
		}

		protected override PlayerOwnedObjectProgressData GetPlayerOwnedObjectProgressData ()
		{
			return PlayerDataManager.Instance.CapeProgress.Data;
		}
		protected override void SaveData ()
		{
			PlayerDataManager.Instance.CapeProgress.SaveData();
		}

		#endregion
	}
}
