/*
 * Runs once per application run, because the static flag outlives scene reloads. It refreshes
 * daily bonus progress when ShouldRefresh is set and saves it, then dispatches the event if
 * Rewarded is false.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.MainMenu
{
	public class DailyBonusTrigger : MonoBehaviour
	{
		[SerializeField]
		private OrderedEventDispatcher onDailyBonus = new OrderedEventDispatcher();
		private static bool checkedAlready = false;



		public void Awake ()
		{
			if (checkedAlready)
			{
				return;
			}

			checkedAlready = true;
			var progress = PlayerDataManager.Instance.DailyBonusProgress;
			var data = progress.Data;

			if (data.ShouldRefresh)
			{
				data.Refresh();
				progress.SaveData();
			}

			if (!data.Rewarded)
			{
				onDailyBonus.Dispatch();
			}
		}
	}
}
