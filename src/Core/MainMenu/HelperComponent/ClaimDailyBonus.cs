/*
 * Grants the reward for the stored LastDayNumber by adding it to finances and saving, then sets
 * Rewarded, the flag DailyBonusTrigger checks, and saves the bonus progress.
 */
using UnityEngine;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu.HelperComponent
{
	public class ClaimDailyBonus : MonoBehaviour
	{
		[ContextMenu("Claim")]
		public void Claim ()
		{
			var cost = DailyBonusDefinition.Instance.GetRewardForDay(PlayerDataManager.Instance.DailyBonusProgress.Data.LastDayNumber);
			
			PlayerDataManager.Instance.FinanceProgress.Data.Add(cost);
			PlayerDataManager.Instance.FinanceProgress.SaveData();

			PlayerDataManager.Instance.DailyBonusProgress.Data.Rewarded = true;
			PlayerDataManager.Instance.DailyBonusProgress.SaveData();
		}
	}
}
