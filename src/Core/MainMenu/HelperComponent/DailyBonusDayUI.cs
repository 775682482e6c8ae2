/*
 * Renders one daily bonus tile for an inspector-set day: its label, amount, currency icon and a
 * check mark for earlier days.
 */
using System;
using UnityEngine;
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.PlayerData;
using UnityEngine.UI;

namespace GALDETRO.Core.MainMenu.HelperComponent
{
	public class DailyBonusDayUI : ContentSetter
	{
		[Header("DailyBonusDayUI")]
		[SerializeField]
		private int dayNumber;
		
		[SerializeField]
		private Text textDay;

		[SerializeField]
		private Text textValue;
		
		[SerializeField]
		private Image imageCurrency;

		[SerializeField]
		private GameObject checkedIcon;
		
		[Header("Currency config")]
		[SerializeField]
		private Sprite gearSprite;

		[SerializeField]
		private Sprite diamondSprite;

		[SerializeField]
		private Sprite energySprite;


		protected override void SetContent ()
		{
			var cost = DailyBonusDefinition.Instance.GetRewardForDay(dayNumber);
			// dayNumber is zero-based, so day 0 is labelled "Day 1".
			textDay.text = string.Format("Day {0}", dayNumber + 1);
			textValue.text = cost.Value.ToString();
			
			switch (cost.Currency) {
			case GameCurrency.Gear:
				imageCurrency.sprite = gearSprite;
				break;
			case GameCurrency.Diamond:
				imageCurrency.sprite = diamondSprite;
				break;
			case GameCurrency.Energy:
				imageCurrency.sprite = energySprite;
				break;
			// Any currency other than gear, diamond or energy throws here, so the icon size and
			// check mark are never set for that tile.
			default:
				throw new NotImplementedException();
			}

			imageCurrency.SetNativeSize();


			// Only days strictly before LastDayNumber get the check: with a value of 2, days 0 and
			// 1 show it and day 2 does not.
			if (PlayerDataManager.Instance.DailyBonusProgress.Data.LastDayNumber > dayNumber)
			{
				checkedIcon.SetActive(true);
			}
			else
			{
				checkedIcon.SetActive(false);
			}

		}
	}
}
