/*
 * Cape selection button: locked and selected states come from saved cape progress, and viewing
 * compares with the main menu cape loader. A click only previews that cape there.
 */
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu
{
	public class CapeSelectionButton : PlayerScreenSelectionButton
	{
		public override bool IsLocked ()
		{
			return !PlayerDataManager.Instance.CapeProgress.Data.IsObjectUnlocked(TargetObjectId);
		}
		
		public override bool IsSelected ()
		{
			return PlayerDataManager.Instance.CapeProgress.Data.CurrentObject.ObjectId == TargetObjectId;
		}
		
		public override bool IsViewing ()
		{
			return MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CapeLoader.ViewingCapeId == TargetObjectId;
		}
		
		public override void OnClick ()
		{
			MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CapeLoader.ViewCapeId(TargetObjectId);
		}
	}
}
