/*
 * List item view for one quest. SetContent fills the icon, name and coloured progress text, and
 * shows exactly one of three reward buttons according to the quest's state. ClaimReward passes the
 * stored quest and its list index to PlayerClaimReward subscribers, so SetContent must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using GALDETRO.Core.HelperComponent;

namespace GALDETRO.Core.MainMenu
{
	public class QuestView : MonoBehaviour
	{
		[SerializeField]
		private Image imageIcon;
		[SerializeField]
		private Text textName;
		[SerializeField]
		private Text textDescription;
		[Header("Button")]
		[SerializeField]
		private UIGameCost buttonNotCompleted;
		[SerializeField]
		private UIGameCost buttonCompleted;
		[SerializeField]
		private UIGameCost buttonClaimed;
		IQuest currentQuest;
		int currentIdInListView;
		[SerializeField]
		private string progressColor = "#00ffffff";

		public event PlayerClaimRewardHandler PlayerClaimReward;

		public void SetContent (IQuest quest, int idInListView)
		{
			currentQuest = quest;
			currentIdInListView = idInListView;
			imageIcon.sprite = quest.QuestIcon;
			textName.text = quest.QuestName;
			textDescription.text = quest.GetProgressDescription(progressColor);
			buttonNotCompleted.SetContent (quest.Reward);
			buttonCompleted.SetContent (quest.Reward);
			buttonClaimed.SetContent (quest.Reward);
			// All three buttons are hidden first so a reused view never shows two at once.
			buttonClaimed.gameObject.SetActive (false);
			buttonCompleted.gameObject.SetActive (false);
			buttonNotCompleted.gameObject.SetActive (false);
			// Completed and rewarded shows the claimed button, completed only shows the claim
			// button, and otherwise the not-completed button shows; RewardedFlag is ignored while
			// the quest is incomplete.
			if (quest.Completed) {
				if (quest.RewardedFlag) {
					buttonClaimed.gameObject.SetActive (true);
				} else {
					buttonCompleted.gameObject.SetActive (true);
				}
			}
			else {
				buttonNotCompleted.gameObject.SetActive (true);
			}
		}

		public void ClaimReward()
		{
			if (PlayerClaimReward != null)
				PlayerClaimReward (currentQuest, currentIdInListView);
		}
	}
}
