/*
 * Feeds quest progress from unlock events. Awake subscribes to the new-object events of pet, cape
 * and weapon progress. Each new pet adds 1 to the pet criterion, and each new cape or weapon adds
 * 1 to the equipment criterion.
 */
using UnityEngine;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu
{
	public class QuestUpdaterAgentGetPetEquipments : MonoBehaviour
	{
		public void Awake ()
		{
			PlayerDataManager.Instance.PetProgress.Data.UnlockedNewObject += PetProgress_UnlockedNewObject;
			PlayerDataManager.Instance.CapeProgress.Data.UnlockedNewObject += CapeProgress_UnlockedNewObject;
			PlayerDataManager.Instance.WeaponProgress.Data.UnlockedNewObject += WeaponProgress_UnlockedNewObject;
		}

		void WeaponProgress_UnlockedNewObject (PlayerOwnedObject unlockedObject)
		{
			// The unlocked object itself is not passed on; the quest updater only receives a count
			// of 1 per unlock.
			MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater.UpdateCriterionValue(QuestCriterion.GetEquiqments , 1, true);

		}

		void CapeProgress_UnlockedNewObject (PlayerOwnedObject unlockedObject)
		{
			MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater.UpdateCriterionValue(QuestCriterion.GetEquiqments , 1, true);
		}

		void PetProgress_UnlockedNewObject (PlayerOwnedObject unlockedObject)
		{
			MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater.UpdateCriterionValue(QuestCriterion.GetPet , 1, true);
		}
	}
}
