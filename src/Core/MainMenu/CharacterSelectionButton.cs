/*
 * Character selection button: locked and selected states come from saved character progress, and
 * viewing state comes from the character loader.
 */
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterSelectionButton : PlayerScreenSelectionButton
	{
		public override bool IsLocked ()
		{
			return !PlayerDataManager.Instance.CharacterProgress.Data.IsObjectUnlocked(TargetObjectId);
		}
		
		public override bool IsSelected ()
		{
			return PlayerDataManager.Instance.CharacterProgress.Data.CurrentObject.ObjectId == TargetObjectId;;
		}
		
		public override bool IsViewing ()
		{
			return MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterLoader.ViewingCharacterId == TargetObjectId;
		}
		
		public override void OnClick ()
		{
			// Clicking the character already shown does nothing, so its drop is not restarted; any
			// other character is loaded and dropped in again.
			if(!IsViewing())
			{
				MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterLoader.ViewCharacterId(TargetObjectId);
				MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CharacterAppearing.Reuppear();
			}
		}
		

	}
}
