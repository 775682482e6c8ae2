/*
 * Binds the shared detail panel base to capes by supplying the cape manager and the player's saved
 * cape progress as its data sources.
 */
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu
{
	public class CapeDetailPanel : PlayerScreenDetailPanel
	{
		protected override IObjectsManager GetObjectsManger ()
		{
			return CapesManager.Instance;
		}

		protected override PlayerOwnedObjectProgressData GetPlayerOwnedObjectProgressData ()
		{
			return PlayerDataManager.Instance.CapeProgress.Data;
		}

	}
}
