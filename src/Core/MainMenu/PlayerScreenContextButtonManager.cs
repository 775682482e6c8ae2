using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using GALDETRO.Core.HelperComponent;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core.MainMenu
{
    /// <summary>
    /// The player screen's button for the object in view: buy it while it is locked, equip it
    /// once owned, then upgrade it level by level up to its last level. Each change is paid
    /// through the finance service and saved.
    /// </summary>
    public abstract class PlayerScreenContextButtonManager : MonoBehaviour
    {
        [SerializeField]
        private GameObject buyButton;

        [SerializeField]
        private UIGameCost buyCost;

        [SerializeField]
        private GameObject equipButton;

        [SerializeField]
        private GameObject upgradeButton;

        [SerializeField]
        private UIGameCost upgradeCost;

        [SerializeField]
        private OrderedEventDispatcher onChanged = new OrderedEventDispatcher();

        private int targetObjectId = -1;

        public void SetTargetObjectId(int objectId)
        {
            targetObjectId = objectId;
            Refresh();
        }

        /// <summary>
        /// Without enough money nothing changes, and the finance service asks to open the shop.
        /// </summary>
        public void OnContextButtonClick()
        {
            var data = GetPlayerOwnedObjectProgressData();
            var unlocked = data.IsObjectUnlocked(targetObjectId);

            if (unlocked && data.CurrentObject.ObjectId != targetObjectId)
            {
                data.SetCurrentObjectId(targetObjectId);
            }
            else
            {
                var cost = GetNextCost(data);
                if (cost == null || !Pay(cost))
                {
                    return;
                }

                if (unlocked)
                {
                    data.LevelUpObject(targetObjectId);
                }
                else
                {
                    data.UnlockNewObject(targetObjectId, 0);
                }
            }

            SaveData();
            Refresh();
            onChanged.Dispatch();
        }

        /// <summary>
        /// Shows the one button that applies; none once the equipped object is at its last level.
        /// </summary>
        private void Refresh()
        {
            var data = GetPlayerOwnedObjectProgressData();
            var unlocked = data.IsObjectUnlocked(targetObjectId);
            var equipped = unlocked && data.CurrentObject.ObjectId == targetObjectId;
            var cost = GetNextCost(data);

            buyButton.SetActive(!unlocked);
            equipButton.SetActive(unlocked && !equipped);
            upgradeButton.SetActive(equipped && cost != null);
            if (cost != null)
            {
                (unlocked ? upgradeCost : buyCost).SetContent(cost);
            }
        }

        /// <summary>
        /// The price of the target while it is locked, then the cost of its next level; null at
        /// its last level.
        /// </summary>
        private GameCost GetNextCost(PlayerOwnedObjectProgressData data)
        {
            var prototype = GetObjectsManger().GetPrototype(targetObjectId);
            PlayerOwnedObject owned;

            if (!data.TryGetPlayerOwnedObject(targetObjectId, out owned))
            {
                return prototype.Cost;
            }

            return owned.ObjectLevel < prototype.Levels.LevelsCount - 1 ? prototype.Levels.GetLevelInfo(owned.ObjectLevel + 1).Cost : null;
        }

        private bool Pay(GameCost cost)
        {
            return MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.PlayerFinance.PayGameCost(cost, PlayerFinanceServiceShopOption.AskFirst);
        }

        protected abstract IObjectsManager GetObjectsManger();

        protected abstract PlayerOwnedObjectProgressData GetPlayerOwnedObjectProgressData();

        protected abstract void SaveData();
    }
}
